using System;

namespace beltara.apps.dso.proxies {
    /// <summary>
    /// This interface provides the abstract data exchange with the scope hardwre proxy
    /// specifically for the communication triggering data that is stored in the scopes resources.
    /// </summary>
    public interface CommunicationTriggerInterface {
        #region Methods
        /// <summary>
        /// Transmits an AMI pulse form query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getAmiPulseform(String aTrigger);

        /// <summary>
        /// Transmits an AMI threshold query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        double getAmiThreshold(String aTrigger, String aLevel);

        /// <summary>
        /// Transmits a bitrate query and returns the answer from the proxied scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        double getBitRate(String aTrigger);

        /// <summary>
        /// Transmits a CMI pulse form query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getCmiPulseform(String aTrigger);

        /// <summary>
        /// Transmits a communication code query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getCommunicationCode(String aTrigger);

        /// <summary>
        /// Transmits a communication standard query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getCommunicationStandard(String aTrigger);

        /// <summary>
        /// Transmits an NRZ pulse form query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getNrzPulseform(String aTrigger);

        /// <summary>
        /// Transmits a source query and returns the answer from the proxied scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getSource(String aTrigger);

        /// <summary>
        /// Transmits a source type query and returns the answer from the proxied
        /// scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        String getSourceType(String aTrigger);

        /// <summary>
        /// Transmits an ami pulse form command to the proxied scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setAmiPulseform(String aTrigger, String aStandard);

        /// <summary>
        /// Transmits an ami threshold command to the proxied scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setAmiThreshold(String aTrigger, String aLevel, double aVoltage);

        /// <summary>
        /// Transmits a bit rate command to the proxied scope.
        /// </summary>
        /// <param name="aTrigger">
        /// The specified trigger such as A, B, ALT, ALTERNATE, EVENT2.
        /// </param>
        /// <param name="aRate">
        /// The specified rate in bits per second.
        /// </param>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setBitRate(String aTrigger, double aRate);

        /// <summary>
        /// Transmits an cmi pulse form command to the proxied scope.
        /// </summary>
        /// <param name="aTrigger">
        /// The specified trigger such as A, B, ALT, ALTERNATE, EVENT2.
        /// </param>
        /// <param name="aStandard">
        /// The named pulse form, such as "binary1110".
        /// </param>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setCmiPulseform(String aTrigger, String aStandard);

        /// <summary>
        /// Transmits a communication code command to the proxied scope.
        /// </summary>
        /// <param name="aTrigger">
        /// The specified trigger such as A, B, ALT, ALTERNATE, EVENT2.
        /// </param>
        /// <param name="aChannel">
        /// The named communication code such as 8B10B, BINARY.
        /// </param>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setCommunicationCode(String aTrigger, String aChannel);

        /// <summary>
        /// Transmits a communication standard command to the proxied scope.
        /// </summary>
        /// <param name="aTrigger">
        /// The specified trigger such as A, B, ALT, ALTERNATE, EVENT2.
        /// </param>
        /// <param name="aStandard">
        /// The named communication standard, such as CMIPDH, USER.
        /// </param>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setCommunicationStandard(String aTrigger, String aStandard);

        /// <summary>
        /// Transmits an nrz pulse form command to the proxied scope.
        /// </summary>
        /// <param name="aTrigger">
        /// The specified trigger such as A, B, ALT, ALTERNATE, EVENT2.
        /// </param>
        /// <param name="aStandard">
        /// The named pulse form, such as BINARY1110.
        /// </param>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setNrzPulseform(String aTrigger, String aStandard);

        /// <summary>
        /// Transmits a source command to the proxied scope.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setSource(String aTrigger, String aChannel);

        /// <summary>
        /// Transmits an source type command to the proxied scope.
        /// </summary>
        /// <param name="aTrigger">
        /// The specified trigger such as A, B, ALT, ALTERNATE, EVENT2.
        /// </param>
        /// <param name="type">
        /// The named type, such as EDGE, PATTERN.
        /// </param>
        /// <exception cref="beltara.util.scpi.SCPIException">Thrown if a SCPI error occurs.</exception>
        void setSourceType(String aTrigger, String type);

        /// <summary>
        /// Verifys that the proxied scope understands all queries and commands from
        /// this interface. Throws an exception if the scope sends back an error indication.
        /// </summary>
        /// <exception cref="beltara.util.scpi.SCPIException"></exception>
        void verifyProxyCommands();
        #endregion
    }
}
