using System;
using beltara.api.tds.waveform;

namespace beltara.apps.dso.algo.wam
{

	/// <summary>This class implements the interface ConstructionWAMInterface and ExecuteWAMInterface. The classes
	/// which are the client for EdgeFinding services uses the interface ExecuteWAMInterface, but the WAMController is
	/// supposed to be instantiated by the Factory class whose sole responsibility is to instantiate the object of
	/// WAMController. So, the instantiation of WAMController is performed by the Factory class. The factory method can
	/// be either considered as a part of Client or as an external Factory. Factory Pattern considered for creating an
	/// object of the WAMController.
	/// 
	/// </summary>
	public sealed class WAMController : beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface , beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface , beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface
	{
		/// <summary>
		/// Both static accessors return the same single instance, which stays null until
		/// getConstructionWAMController succeeds.
		/// </summary>
		public static beltara.apps.dso.algo.wam.interfaces.ExecuteWAMInterface ExecuteWAMController
		{
			get
			{
				return fieldWAM;
			}
			
		}
        /// <summary>
        /// 9 picks the single-level algorithm and 10 the triple-level one; any other value gives
        /// slope 0.
        /// </summary>
        public sbyte FirstEdgeOneType
		{
            get
			{
				if (9 == getEfa())
				{
                    return SingleEdgeFindingAlgorithm.getSingleEdgeFindingAlgorithm().getFirstEdgeOneSlope();
				}
                else if (10 == getEfa())
				{
                    return TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().getFirstEdgeOneSlope();
				}
				else
                    return 0;
			}
			
		}
        /// <summary>
        /// The second and third edge series exist only for the triple-level algorithm, so other
        /// modes return 0.
        /// </summary>
        public sbyte FirstEdgeThreeType
		{
            get
			{
                if (10 == getEfa())
				{
                    return TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().getFirstEdgeThreeSlope();
				}
				else
                    return 0;
			}
			
		}
        public sbyte FirstEdgeTwoType
		{
            get
			{
                if (10 == getEfa())
				{
                    return TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().getFirstEdgeTwoSlope();
				}
				else
                    return 0;
			}
			
		}
		/// <summary>
		/// Any mode other than 9, including 14, reads the triple-level count.
		/// </summary>
		public int NumEdgesInBufferOne
		{
			get
			{
				if (9 == getEfa())
				{
					return SingleEdgeFindingAlgorithm.getSingleEdgeFindingAlgorithm().getNumEdgesInBufferOne();
				}
				else
				{
					return TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().getNumEdgesInBufferOne();
				}
			}
			
		}
		/// <summary>
		/// Reads the triple-level algorithm whatever mode is set.
		/// </summary>
		public int NumEdgesInBufferThree
		{
			get
			{  
				return TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().getNumEdgesInBufferThree();
			}
			
		}
		public int NumEdgesInBufferTwo
		{
			get
			{
				return TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().getNumEdgesInBufferTwo();
			}
			
		}
		public static beltara.apps.dso.algo.wam.interfaces.ResultWAMInterface ResultWAMController
		{
			get
			{
				return fieldWAM;
			}
			
		}
		/// <summary>
		/// Ignored unless the mode is 9.
		/// </summary>
		public int[] EdgeIndexBuffer
		{
			set
			{
				if (9 == getEfa())
				{
					beltara.apps.dso.algo.wam.util.MandatoryInputForSEFA.getMandatoryInputForSEFA().EdgeIndexBufferOne = value;
				}
				else
				{
				}
			}
			
		}
		/// <summary>
		/// Goes to shared static state, so it applies to every algorithm until resetAll sets it
		/// back to zero.
		/// </summary>
		public double Hysteresis
		{
			set
			{
				beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.Hysteresis = value;
			}
			
		}
		public sbyte InterpolationFilterLength
		{
			set
			{
				AbstractEdgeFindingAlgorithm.setFilterLength(value);
			}
			
		}
		public sbyte InterpolationFilterType
		{
			set
			{
			}
			
		}
		public Waveform Waveform
		{
			set
			{
				beltara.apps.dso.algo.wam.util.AbstractMandatoryInputs.Waveform = value;
			}
			
		}
		public sbyte WaveformFromRef
		{
			set
			{
				beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.Channel = value;
			}
			
		}
		/// <summary>
		/// Made once and kept for the life of the process; later calls never change its mode.
		/// </summary>
		private static WAMController fieldWAM = null;
		private sbyte Efa = 0;
		
		/// <summary> Function to set the channel for the edge finding. Channel value is not validated
		/// here as it is already being taken from the DSO via DSOTrait. Function has been
		/// declared public since it is required by ExecuteController.java
		/// 
		/// </summary>
		/// <param name="newChannel">- channel for edge finding - may take one of the following values for now:
		/// 
		/// ARG_CH1, ARG_CH2, ARG_CH3, ARG_CH4, ARG_REF1, ARG_REF2,
		/// ARG_REF3, ARG_REF4, ARG_MATH1, ARG_MATH2, ARG_MATH3,MATH4;
		/// 
		/// </param>
		public void  setChannel(sbyte newChannel)
		{
			beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.Channel = newChannel;
		}
		
		private WAMController()
		{
		}
		
		/// <summary> Function to configure an appropriate edgefinding algorithm.</summary>
		/// <param name="newEFA">-- tell function which edgefinding algorithm to be instantiated single/triple
		/// 
		/// </param>
		public WAMController(sbyte newEFA)
		{
			setEfa(newEFA);
		}
		
		/// <summary> Function to start the edge finding process.</summary>
		public void  executeEdgeFinding()
		{
			if (getEfa() == 9)
				SingleEdgeFindingAlgorithm.getSingleEdgeFindingAlgorithm().executeEdgeFinding();
			else if (getEfa() == 10)
				TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm().executeEdgeFinding();
		}
		
		/// <summary> Function to get the channel string represented by the value of channel</summary>
		/// <param name="channel">- integer value representing the channel. Possible values are
		/// ARG_CH1, ARG_CH2, ARG_CH3, ARG_CH4, ARG_REF1, ARG_REF2,
		/// ARG_REF3, ARG_REF4, ARG_MATH1, ARG_MATH2, ARG_MATH3, ARG_MATH4;
		/// </param>
		/// <returns> - the particular channel represented by the above mentioned values.
		/// 
		/// </returns>
		public static System.String getChannel(sbyte channel)
		{
			System.String channelString = null;
			switch (channel)
			{
				
				// Maps channel codes to names: 15..18 are CH1..CH4 and 22..29 are REF1..REF4 then
				// MATH1..MATH4; 19..21 and other codes give null.
				case 15:  channelString = "CH1"; break;
				
				case 16:  channelString = "CH2"; break;
				
				case 17:  channelString = "CH3"; break;
				
				case 18:  channelString = "CH4"; break;
				
				case 22:  channelString = "REF1"; break;
				
				case 23:  channelString = "REF2"; break;
				
				case 24:  channelString = "REF3"; break;
				
				case 25:  channelString = "REF4"; break;
				
				case 26:  channelString = "MATH1"; break;
				
				case 27:  channelString = "MATH2"; break;
				
				case 28:  channelString = "MATH3"; break;
				
				case 29:  channelString = "MATH4"; break;
				
			}
			return channelString;
		}
		
		/// <summary>
		/// Only the first call chooses the mode; after that the argument is ignored. 9, 10 and 14
		/// are accepted and anything else returns null while no instance exists.
		/// </summary>
		public static beltara.apps.dso.algo.wam.interfaces.ConstructionWAMInterface getConstructionWAMController(sbyte EFA)
		{
			if (null == fieldWAM)
			{
				if ((9 != EFA) && (10 != EFA) && (14 != EFA))
					return null;
				fieldWAM = new WAMController(EFA);
			}
			return fieldWAM;
		}
		
		private sbyte getEfa()
		{
			return Efa;
		}
		
		/// <summary> Function to set the isEdgeIndexrequired to be in use or not in use.
		/// 
		/// </summary>
		/// <param name="required">- true if the edge index buffer is required to use and false in opp. case
		/// 
		/// </param>
		public void  isEdgeIndexrequired(bool required)
		{
			beltara.apps.dso.algo.wam.util.AbstractMandatoryInputs.EdgeIndexrequired = required;
		}
		
		/// <summary> Function to set the flag for hysteresis which has been passed to the edgefinding algo.</summary>
		/// <param name="IsHistInVolt">-- true means hyst is in volt else its in %.
		/// 
		/// </param>
		public void  isHysteresisInVolt(bool IsHistInVolt)
		{
			beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.HysteresisInVolt = IsHistInVolt;
		}
		
		/// <summary> Brief description.
		/// 
		/// 
		/// This function is called by TDS when the last chunk of wfm whose edges
		/// are being found are provided for search. For large waveforms, WFM are
		/// broken into chunks and WAM imports only 128K samples into the search
		/// algorithm.
		/// 
		/// </summary>
		public void  isLastOrFirstChunk(bool isNewChunk)
		{
			// Chunk data is kept per channel, so Channel has to be set before this call.
			if (isNewChunk)
			{
				beltara.apps.dso.algo.wam.util.WfmChunkInfo.getWfmChunkInfo(beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.Channel).resetChunkInfo();
			}
		}

        /// <summary>
        ///Function to reset WAM, Edgefinding, Interpolation algorithm. There may be the chance of WAM getting
        ///multiple parameters like change of hysteresis etc. In all such cases, algorithms must be using the
        ///latest parameter. To avoid appending of parameter values to existing values, a call to this function
        ///must take place. We are still as an exception need to reset the default values,inspite of the 
        ///fact that the setter methodology is exposed solely for the clientand the internal data is specific
        ///to thismodule. Thereby, we   specifically call rsetAll in order to address unsual pattern of requests
        ///by   theclient to the WAM apis.
        ///</summary>
        public static void resetAll()
        {
            // The hysteresis level setters take a short, so zero is held in a short variable.
            short zeroval = 0;

            // Hysteresis goes to 0 in percent, not to its initial 2.5 in volts.
            beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.Hysteresis = 0.0;
            beltara.apps.dso.algo.wam.util.AbstractExpectedInputs.HysteresisInVolt = false;
            SingleEdgeFindingAlgorithm wamSEFA = SingleEdgeFindingAlgorithm.getSingleEdgeFindingAlgorithm();
            TripleEdgeFindingAlgorithm wamTEFA = TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm();

            wamSEFA.WaveformIndex = 0;
            // Edge states and first slopes go back to 1 for every series, not 0.
            wamSEFA.setEdgeOneState(1);
            wamSEFA.setFirstEdgeOneSlope(1);
            wamSEFA.HorizOffset = 0.0;
            wamSEFA.HorizScale = 0.0;
            wamSEFA.setHysteresislevelOneMinus(zeroval);
            wamSEFA.setHysteresislevelOnePlus(zeroval);
            wamSEFA.setNumEdgesInBufferOne(0);
            wamSEFA.VertOffset = 0.0;
            wamSEFA.VertScale = 0.0;
            
            wamTEFA.setEdgeOneState(1);
            wamTEFA.setEdgeThreeState(1);
            wamTEFA.setEdgeTwoState(1);

            wamTEFA.setFirstEdgeOneSlope(1);
            wamTEFA.setFirstEdgeThreeSlope(1);
            wamTEFA.setFirstEdgeTwoSlope(1);

            wamTEFA.HorizOffset = 0.0;
            wamTEFA.HorizScale = 0.0;

            wamTEFA.setHysteresislevelOneMinus(zeroval);
            wamTEFA.setHysteresislevelOnePlus(zeroval);
            wamTEFA.setHysteresislevelThreeMinus(zeroval);
            wamTEFA.setHysteresislevelThreePlus(zeroval);
            wamTEFA.setHysteresislevelTwoMinus(zeroval);
            wamTEFA.setHysteresislevelTwoPlus(zeroval);

            wamTEFA.setNumEdgesInBufferOne(0);
            wamTEFA.setNumEdgesInBufferTwo(0);
            wamTEFA.setNumEdgesInBufferThree(0);

            wamTEFA.VertOffset = 0.0;
            wamTEFA.VertScale = 0.0;

            wamTEFA.WaveformIndex = 0;
        }
		
		/// <summary> Function to reset the limited WAM data to get all the edges for another chunk of wfm
		/// being provided to wam for search
		/// </summary>
		public void  resetForChunk()
		{
			// Clears only counts and position, keeping levels and slopes for the next chunk; any
			// mode other than 9 clears the triple-level data.
			if (getEfa() == 9)
			{
				SingleEdgeFindingAlgorithm wamSEFA = SingleEdgeFindingAlgorithm.getSingleEdgeFindingAlgorithm();
				wamSEFA.setNumEdgesInBufferOne(0);
				wamSEFA.WaveformIndex = 0;
			}
			else
			{
				TripleEdgeFindingAlgorithm wamTEFA = TripleEdgeFindingAlgorithm.getTripleEdgeFindingAlgorithm();
				wamTEFA.setNumEdgesInBufferOne(0);
				wamTEFA.setNumEdgesInBufferTwo(0);
				wamTEFA.setNumEdgesInBufferThree(0);
				wamTEFA.WaveformIndex = 0;
			}
		}
		
		/// <summary> Function to sets the edge buffer. Currently not being used for SEFA as GW properties
		/// are being made use of for finding out the edges in the waveform. This function will
		/// be used in the next edge finding algorithm where edge location will be
		/// communicated through edgebuffer
		/// 
		/// </summary>
		/// <param name="newEdgeBufferOne"><b> -- Need to pass appropriate buffer array for retrieving
		/// edges from waveform in the next edgefinding algorithms.
		/// 
		/// </b>
		/// </param>
		public void  setEdgeBuffer(double[] newEdgeBufferOne)
		{
			if (9 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.MandatoryInputForSEFA.getMandatoryInputForSEFA().EdgeBufferOne = newEdgeBufferOne;
			}
			else
			{
			}
		}
		
		/// <summary> Function to sets the edge buffer. Currently not being used as GW properties are
		/// being made use of for finding out the edges in the waveform. This function will
		/// be used in the next edge finding algorithms where edge location will be
		/// communicated through edgebuffer
		/// 
		/// </summary>
		/// <param name="newEdgeBufferOne"><b> -- Need to pass appropriate buffer array for retrieving
		/// edges from waveform in the next edgefinding algorithms.
		/// 
		/// </b>
		/// </param>
		/// <param name="newEdgeBufferTwo"><b> -- Need to pass appropriate buffer array for retrieving
		/// edges from waveform in the next edgefinding algorithms.
		/// 
		/// </b>
		/// </param>
		/// <param name="newEdgeBufferThree"><b> -- Need to pass appropriate buffer array for retrieving
		/// edges from waveform in the next edgefinding algorithms.
		/// 
		/// </b>
		/// </param>
		public void  setEdgeBuffer(double[] newEdgeBufferOne, double[] newEdgeBufferTwo, double[] newEdgeBufferThree)
		{
			// Ignored unless the mode is 10; the single-buffer overload handles mode 9.
			if (10 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().EdgeBufferOne = newEdgeBufferOne;
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().EdgeBufferTwo = newEdgeBufferTwo;
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().EdgeBufferThree = newEdgeBufferThree;
			}
			else
			{
			}
		}
		
		/// <summary> Function to set the edgefindingalgo required by client for edgefinding</summary>
		/// <param name="newEFA">-- edgefindingalgo required by client for edgefinding.
		/// 
		/// </param>
		private void  setEfa(sbyte newEFA)
		{
			this.Efa = newEFA;
		}
		
		public void  setRefLevel(double refLevelOne)
		{
			if (9 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.MandatoryInputForSEFA.getMandatoryInputForSEFA().RefLevelOne = refLevelOne;
			}
			else
			{
			}
		}
		
		/// <summary> 
		/// Function sets the levels for the triple edge finding algorithm.
		/// </summary>
		/// <param name="refLevelOne"> - level for fist edge-series</param>
		/// <param name="refLevelTwo"> - level for second edge-series</param>
		/// <param name="refLevelThree"> - level for third edge-series</param>
		public void  setRefLevel(double refLevelOne, double refLevelTwo, double refLevelThree)
		{
			if (10 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().RefLevelOne = refLevelOne;
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().RefLevelTwo = refLevelTwo;
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().RefLevelThree = refLevelThree;
			}
			else
			{
			}
		}
		
		/// <summary> Function to set the referenceid for the edge finding. Its not masked and doesn't have
		/// any semantics. It just propogates to the lower level algo.
		/// 
		/// </summary>
		/// <param name="refLevelID"> - referenceid for the edge finding. This value is passed as part of response
		/// 
		/// </param>
        public void setRefLevelID(sbyte refLevelID)
		{
			if (9 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.MandatoryInputForSEFA.getMandatoryInputForSEFA().RefLevelOneID = refLevelID;
			}
			else
			{
			}
		}
		
		public void  setRefLevelID(sbyte refLevelOneID, sbyte refLevelTwoID, sbyte refLevelThreeID)
		{
			if (10 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().RefLevelOneID = refLevelOneID;
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().RefLevelTwoID = refLevelTwoID;
				beltara.apps.dso.algo.wam.util.MandatoryInputForTEFA.getMandatoryInputForTEFA().RefLevelThreeID = refLevelThreeID;
			}
			else
			{
			}
		}
		
		/// <summary> Function to set the slope for the edgefinding algo. This value may be EDGE_BOTH,
        /// RISING_EDGE,FALLING_EDGE.
		/// 
		/// </summary>
		/// <param name="newSlopeOne"> - value of slope at which edges to be searched.
		/// 
		/// </param>
		public void  setSlope(sbyte newSlopeOne)
		{
			if (9 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.ExpectedInputForSEFA.getExpectedInputForSEFA().SlopeOne = newSlopeOne;
			}
			else
			{
			}
		}
		
		public void  setSlope(sbyte newSlopeOne, sbyte newSlopeTwo, sbyte newSlopeThree)
		{
			if (10 == getEfa())
			{
				beltara.apps.dso.algo.wam.util.ExpectedInputForTEFA.getExpectedInputForTEFA().SlopeOne = newSlopeOne;
				beltara.apps.dso.algo.wam.util.ExpectedInputForTEFA.getExpectedInputForTEFA().SlopeTwo = newSlopeTwo;
				beltara.apps.dso.algo.wam.util.ExpectedInputForTEFA.getExpectedInputForTEFA().SlopeThree = newSlopeThree;
			}
			else
			{
			}
		}
	}
}
