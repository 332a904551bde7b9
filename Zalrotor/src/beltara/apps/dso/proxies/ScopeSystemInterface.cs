/*
 * General instrument status and control. Esr, Event and Stb are read-only ints; Dese, Ese and Sre
 * are read-write ints. Commands such as setBell, setCls and setFactory take no arguments. autoset
 * takes an ArrayList, and verbosity can be set from a string or a bool, while isVerbose reads it
 * as a bool.
 */
using System.Collections;

// This interface defines UI element interaction with the system proxies.

namespace beltara.apps.dso.proxies
{
    /// <summary>
    /// Interface of ScopeSystemProxy class.
    /// </summary>
    public interface ScopeSystemInterface
    {
        string AllEvents{get;}
        string Date{get;set;}
        string Ddt{get;set;}
        int Dese{get;set;}
        int Ese{get;set;}
        int Esr{get;}
        int Event{get;}
        string Evmsg{get;}
        int Sre{get;set;}
        int Stb{get;}
        string Time{get;set;}

        bool Busy{get;}
        bool Cal{get;}
        bool HeaderOn{get;set;}

        void autoset(ArrayList links);
        bool isVerbose();
        void setBell();
        void setCls();
        void setFactory();
        void setVerbose(string value);
        void setVerbose(bool value);

        void verifyProxyCommands();
    }
}
