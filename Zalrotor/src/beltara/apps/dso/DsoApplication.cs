using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

using beltara.apps.dso.proxies;
using beltara.util;

namespace beltara.apps.dso
{
    /// <summary> Applications derive from this class.  They are to provide a value for
    /// each of the <code>protected</code> attributes.
    /// <p>
    /// Acts as a protocol for constructing a new oscilloscope application.
    /// <p>
    /// Main application procedure used by TDS applications.  Adds several
    /// constraints to the basic DsoApplication concept.  First of all, it
    /// is to be capable of being run remotely.  Secondly it is allowed to
    /// modify the platform instrument.  Note that various validations still
    /// need to be performed, such as: is the application already running,
    /// is this a valid application product, is the instrument valid, etc.
    /// <p>
    /// The constants copyRight, promoShortName, and EmailSoftID are
    /// completely customizable.  They are to be filled in by the concrete
    /// subclass of the BeltaraApplicationProduct.
    /// <p>
    /// Since this application has to work remotely, we require the
    /// RecallSystem option.  In addition, because this is the sole application
    /// portable to non-TDS platforms, we use DataSourceProxy.  Any desired feature
    /// specific to TDS is in the scopelib project.
    /// <p>
    /// In this case, to modify our platform instrument, we:
    /// <ol>
    /// <li> Pop up a window asking for the user about the platform instrument...
    /// <li> Do what it says, then
    /// <li> replace the platform instrument with a basic configuration
    /// </ol>
    /// Such a configuration is very application specific.
    /// We reset the application to allow no leakage between client venues.
    /// <p>
    /// Note that basic information must still appear in the Oscilloscope's fields such as:
    /// company, email, copyright, etc.  These appear in the "default" configuration.
    /// 
    /// Search text for clarification.
    /// Change this application product to make your own that is portable for the TDS.
    /// File->Save As->MainClass.java to something you like better.
    /// Insert the 3 pieces of basic information.
    /// Plug in your components through customizeOscilloscope().
    /// Modify the validateApplication to verify the target instrument.
    /// 
    /// </summary>
    /// <seealso cref="DsoApplication">
    /// </seealso>
    /// <seealso cref="TDSApplication">
    /// </seealso>
    public abstract class DsoApplication
    {
        /// <summary> Name of application, the full class name.</summary>
        virtual public System.String Name
        {
            get
            {
                return this.GetType().FullName;
            }

        }
        /// <summary> Shortened form of the familiar copyright string, required.</summary>
        internal const System.String copyRight = "Copyright 1998, Zalrotor Inc.";

        /// <summary> final adjustments of the graphical user interface  (abstract method)</summary>
        protected internal abstract void  finalizeGUI();
        /// <summary> Upon completion of instantiating oscilloscope and GUI
        /// this method refines display and other settings.
        /// </summary>
        protected internal abstract void  finalizeSetup();
        /// <summary> Method to handle implementation of the graphical user interface, begun
        /// in WCApp but implemented as a non-static method so that subclasses
        /// may override.  (abstract method)
        /// </summary>
        protected internal abstract void  initializeGUI();
        /// <summary> Method saved for foreign contexts only- matches up a <code>DataAnalysis</code>
        /// instance with its associated <code>DataProvider</code> instance. (abstract method)
        /// </summary>
        protected internal abstract void  initializeModelObjects();
        /// <summary> Initialize instrument, framework proxies. (abstract method)</summary>
        public abstract void  initializeProxies();

        /// <summary> commands that exercise all components and shuts down an application  (abstract method)</summary>
        public abstract void  terminateApplication();
        /// <summary> Method to be overriden with null checking for required instrument
        /// options, Rev numbers, etc. (abstract method)
        /// 
        ///Loosely based on Instrument.java, we have selected the most
        ///important methods for running applications.  We also had
        ///to define the model so the GUI could handle changes.
        /// </summary>
        protected internal abstract void  validateApplication();

        /// <summary> Method to be called from <code>DsoApplication</code> concrete subclass.
        /// It has been decomposed into several subroutines which would
        /// otherwise be independent methods in concrete classes.
        /// We return void, instead.  Good habits and such.
        /// </summary>
        public virtual void initializeAndRun()
        {
            // Proxies have to exist before validation, dispatching and the model can reach the
            // instrument.
            initializeProxies();

            //
            // add validation code.
            //
            System.Exception exc = null;

            try
            {
                validateApplication();
            }
            catch (System.Exception se)
            {
                exc = se;
                // A failed validation shuts the instrument link down, yet startup carries on with
                // the steps below.
                terminateApplication();
            }
            ScopeProxyRegistry.Registry.EventDispatcherProxy.startDispatching();
            initializeModelObjects();
            initializeGUI();
            finalizeSetup();
            finalizeGUI();

            try
            {
                // 20,000,000 ticks of 100 ns each is a 2 second wait before programmables are
                // shown.
                System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 20000000));
            }

            catch (System.Exception ex)
            {
                exc = ex;
            }
            //reveal programObj
            RemoteVariableDispatcher.Dispatcher.activateProgrammables();

            // Clears the initial state only after the GUI is built and the programmables are
            // active.
            ScopeProxyRegistry.Registry.EventDispatcherProxy.setInitialState(false);
            // Publishes the class name to the instrument as the running application.
            ScopeProxyRegistry.Registry.ApplicationBridgeProxy.setVariableToValue("application", Name);
        }

        /// <summary> Assumes that initializeProxiesAndModel is only called from initializeAndRun </summary>
        public virtual void  initializeModel()
        {
            initializeModelObjects();
        }
        /// <summary> Initialize instrument model. (method assumes initializeProxies has been called first)</summary>
        public virtual void  initializeProxiesAndModel()
        {
            // Runs only proxies, dispatching and the model; validation and the GUI steps are
            // skipped.
            initializeProxies();
            ScopeProxyRegistry.Registry.EventDispatcherProxy.startDispatching();
            initializeModelObjects();
            
            try {
			    // The same 2 second wait; only an interrupt is caught here.
			    System.Threading.Thread.Sleep(new System.TimeSpan((System.Int64) 20000000));
            }
            catch(ThreadInterruptedException) {}

            //reveal programObj
            RemoteVariableDispatcher.Dispatcher.activateProgrammables();

            ScopeProxyRegistry.Registry.EventDispatcherProxy.setInitialState(false);
            ScopeProxyRegistry.Registry.ApplicationBridgeProxy.setVariableToValue("application", Name);
            // Sets the running flag that TDSApplication.initializeProxies checks to refuse a
            // second app.
            ScopeProxyRegistry.Registry.ApplicationBridgeProxy.ExtAppState = true;
        }
    }
}
