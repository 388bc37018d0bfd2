/*
 * Names FTP server reply codes as integer constants, so replies can be compared against readable
 * names rather than bare numbers. The first digit gives the class: 1xx preliminary, 2xx
 * completion, 3xx intermediate, 4xx transient failure and 5xx permanent failure.
 */
namespace ShareLib.Net.FTP
{
    public class ServerReply
    {
        /// <summary>
        /// A 110 reply carries a restart marker that lets an interrupted transfer be resumed.
        /// </summary>
        public const int RESTART_MARKER = 110;

        public const int SERVICE_NOT_READY = 120;

        public const int DATA_CONNECTION_ALREADY_OPEN = 125;

        public const int FILE_STATUS_OK = 150;

        public const int COMMAND_OK = 200;

        public const int COMMAND_IS_SUPERFLUOUS = 202;

        public const int SYSTEM_STATUS = 211;

        public const int DIRECTORY_STATUS = 212;

        public const int FILE_STATUS = 213;

        public const int HELP_MESSAGE = 214;

        public const int NAME_SYSTEM_TYPE = 215;

        public const int SERVICE_READY = 220;

        public const int SERVICE_CLOSING_CONTROL_CONNECTION = 221;

        public const int DATA_CONNECTION_OPEN = 225;

        public const int CLOSING_DATA_CONNECTION = 226;

        /// <summary>
        /// The text of a 227 reply to PASV carries the host address and port to open the data
        /// connection to.
        /// </summary>
        public const int ENTERING_PASSIVE_MODE = 227;

        /// <summary>
        /// The text of a 229 reply to EPSV carries only the port, and the control connection's host
        /// is reused.
        /// </summary>
        public const int ENTERING_EPSV_MODE = 229;

        public const int USER_LOGGED_IN = 230;

        public const int FILE_ACTION_OK = 250;

        public const int PATHNAME_CREATED = 257;

        /// <summary>
        /// 331 means the user name was accepted and a PASS command must follow.
        /// </summary>
        public const int NEED_PASSWORD = 331;

        public const int NEED_ACCOUNT = 332;

        /// <summary>
        /// 350 means the server is waiting for a follow-up command, such as RNTO after RNFR.
        /// </summary>
        public const int FILE_ACTION_PENDING = 350;

        public const int SERVICE_NOT_AVAILABLE = 421;

        public const int CANNOT_OPEN_DATA_CONNECTION = 425;

        public const int TRANSFER_ABORTED = 426;

        public const int FILE_ACTION_NOT_TAKEN = 450;

        public const int ACTION_ABORTED = 451;

        public const int INSUFFICIENT_STORAGE = 452;

        public const int UNRECOGNIZED_COMMAND = 500;

        public const int SYNTAX_ERROR_IN_ARGUMENTS = 501;

        public const int COMMAND_NOT_IMPLEMENTED = 502;

        public const int BAD_COMMAND_SEQUENCE = 503;

        public const int COMMAND_NOT_IMPLEMENTED_FOR_PARAMETER = 504;

        public const int NOT_LOGGED_IN = 530;

        public const int NEED_ACCOUNT_FOR_STORING_FILES = 532;

        public const int FILE_UNAVAILABLE = 550;

        public const int PAGE_TYPE_UNKNOWN = 551;

        public const int STORAGE_ALLOCATION_EXCEEDED = 552;

        public const int FILE_NAME_NOT_ALLOWED = 553;

        /// <summary>
        /// The 234, 235, 334, 335, 431 and 53x codes that follow are replies from the security
        /// extension used for AUTH and TLS negotiation.
        /// </summary>
        public const int SECURITY_DATA_EXCHANGE_COMPLETE = 234;

        public const int SECURITY_DATA_EXCHANGE_SUCCESSFULLY = 235;

        public const int SECURITY_MECHANISM_IS_OK = 334;

        public const int SECURITY_DATA_IS_ACCEPTABLE = 335;

        public const int UNAVAILABLE_RESOURCE = 431;

        public const int BAD_TLS_NEGOTIATION_OR_DATA_ENCRYPTION_REQUIRED = 522;

        public const int DENIED_FOR_POLICY_REASONS = 533;

        public const int REQUEST_DENIED = 534;

        public const int FAILED_SECURITY_CHECK = 535;

        public const int REQUESTED_PROT_LEVEL_NOT_SUPPORTED = 536;

        /// <summary>
        /// Shares the value 522 with BAD_TLS_NEGOTIATION_OR_DATA_ENCRYPTION_REQUIRED, so a 522
        /// reply can't be told apart by its code alone. A switch can also use only one of the two
        /// as a case label.
        /// </summary>
        public const int EXTENDED_PORT_FAILURE = 522;
    }
}
