/*
 * Shared constants for the Ralmeno components: service and event names, the stream buffer size,
 * transmission and flag values, and error message prefixes.
 */
namespace Ralmeno.Common
{

    public class Constance
    {
        public const string ProductVersion = "1.0.0.0";
        public const string RalmenoCommunicationServiceName = "DocAve Communication Service";
        public const string RalmenoEventName = "Ralmeno";
        public const string ServiceEventName = "APVCService";

        public const int StreamBufferSize = 1024 * 4;
        public const int TRANSMISSION_NONE = 0;
        public const int TRANSMISSION_ENCRYPTED = 1;
        public const int TRANSMISSION_COMPRESSED = 2;

        /// <summary>
        /// These are distinct single bits, so both can be set in one long value, for example 0x30.
        /// </summary>
        public const long SERVERSIDE_ENCRYPTED = 0x00000020;
        public const long SERVERSIDE_COMPRESSED = 0x00000010;

        /// <summary>
        /// ENCRYPT_FLAG and CRC32_FLAG both equal 0x1, so their meaning depends on which field is
        /// being tested.
        /// </summary>
        public const int ENCRYPT_FLAG = 0x1;

        public const int CRC32_FLAG = 0x1;

    };

    public class ServiceErrorMessage
    {
        /// <summary>
        /// The messages that end in a colon expect error details to be appended after them.
        /// </summary>
        public const string FindRootDirError = "Cannot find the software installation directory:";
        public const string RegisterServerError = "Failed to register server.";
        public const string LoadEnvFileError = "Cannot load the env configuration file. Error:";
        public const string ServiceException = "Unexpected exception:";
        public const string SendMessageToListenerException = "Failed to send message to the web server. Error:";
    }
}
