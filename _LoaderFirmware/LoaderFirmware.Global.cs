/*
 * Holds the fixed values the loader form shares: file and folder names, timeouts in milliseconds,
 * the framing and codes of the text command protocol, single-byte bootloader codes, and the file
 * name mask and extensions used by the firmware selector.
 */
namespace _LoaderFirmware
{
    static class Constants 
    {
        #region Path & file constants
        /// <summary>
        /// Appended directly to the executable's directory, so the leading backslash supplies the
        /// path separator.
        /// </summary>
        public const string FIRMWARE_FOLDER = @"\Firmware";
        public const string PORTS_FILE_NAME = "Ports.txt";
        /// <summary>
        /// Checked against the untrimmed line, so a line with spaces before the marker is not
        /// treated as a comment.
        /// </summary>
        public const string PORTS_FILE_COMMENT_PREFIX = "#";
        /// <summary>
        /// Chosen when the form is built with DeviceToUse 0; any other value selects
        /// DEVICE_TAG_SECONDARY, and the tag must appear in the last column of a port line.
        /// </summary>
        public const string DEVICE_TAG_MAIN = "MAIN";
        public const string DEVICE_TAG_SECONDARY = "SECONDARY";
        #endregion

        #region GUI constants
        public const string TAB_TITLE_PADDING = " ";
        public const string LANGUAGE_ERROR_CAPTION = "Error";
        public const string LANGUAGE_ERROR_MESSAGE = "Language strings could not be loaded";
        public const string SELECT_FILE_OK_TEXT = "OK";
        #endregion

        #region Delay & Timeout constants
        /// <summary>
        /// Consecutive version mismatches tolerated before ValidateControllerInfo lets an upgrade
        /// go on; the count lives in UpdateState.retryCount.
        /// </summary>
        public const int TYPE_CHANGE_RETRY_LIMIT = 5;
        public const int PROTOCOL_MAX_RETRIES = 2;
        public const int PROTOCOL_READ_DELAY_MS = 100;
        public const int BOOTLOADER_START_TIMEOUT_MS = 50;
        public const int PROTOCOL_TIMEOUT_MS = 100;
        public const int PROTOCOL_CHECK_TIMEOUT_MS = 1000;
        public const int CONTROLLER_FAULT_TIMEOUT_MS = 1000;
        public const int HEXA_RESPONSE_TIMEOUT_MS = 500;
        public const int HEXA_WRITE_STATUS_TIMEOUT_MS = 500;
        public const int FIRMWARE_WRITE_TIMEOUT_MS = 100;
        public const int FIRMWARE_READ_TIMEOUT_MS = 100;
        #endregion

        #region Bootloader & FSUpdate Commands&Responses constants
        public const string dummyCommandForEntryPointStart = "BOOT_START";
        public const string dummyCommandForEndPointStart = "BOOT_END";
        public const byte RD_CMD_START_APPLICATION = 4;
        public const byte RD_CMD_START_BOOTLOADER = 3;
        public const byte RD_CMD_ACK = 2;
        public const byte WR_RESET = 7;
        public const byte APPLICATION_PART_SET_CORRECTLY_CODE = 4;
        public const byte APPLICATION_PART_RESET_CODE = 3;
        public const byte HEXA_OBFUSCATING_PASSWORD = 128;
        public const byte WR_CMD_ACK = 0x06;
        public const byte WR_CMD_NACK_TRUE = 0x13;
        public const byte WR_CMD_REJECTED = 0x11;
        public const byte WR_CMD_END_UPGRADE = 0x11;
        #endregion

        /// <summary>
        /// A command is framed as prefix, payload, postfix, hex XOR checksum and CRLF, for example
        /// "$0022,1A*5C\r\n".
        /// </summary>
        public const string PROTOCOL_PREFIX = "$";
        public const string PROTOCOL_POSTFIX = "*";
        public const string PROTOCOL_POST_POSTFIX = "\r\n";
        public const char PROTOCOL_COMMAND_SEPARATOR = ',';
        public const int PROTOCOL_PRGM_MEM_INFO_COMMAND_P1 = 2;
        public const int PROTOCOL_PRGM_MEM_INFO_COMMAND_P2 = 2;
        public const int PROTOCOL_RESET_COMMAND_P1 = 2;
        public const int PROTOCOL_RESET_COMMAND_P2 = 7;
        public const int PROTOCOL_INFO_COMMAND_P1 = 2;
        public const int PROTOCOL_INFO_COMMAND_P2 = 26;
        /// <summary>
        /// The checksum starts one character after '*' and is read as two hex digits.
        /// </summary>
        public const int PROTOCOL_CHECKSUM_OFFSET = 1; // Un caracter despues de que este el '*'
        public const int PROTOCOL_CHECKSUM_SIZE = 2; // Un comprobante de 2 digitos
        public const string PROTOCOL_INFO_RESPONSE = "047";
        public const string PROTOCOL_PRGM_MEM_INFO_RESPONSE = "012";
        public const string PROTOCOL_INFO_COMMAND = "002";
        public const int PROTOCOL_INFO_PAYLOAD_MAX_SIZE = 6; //(5+1)
        public const int PROTOCOL_PRGM_MEM_INFO_PAYLOAD_SIZE = 3;
        public const string HEXA_LINE_PREFIX = ":";
        public const string HEXA_LINE_SUFFIX_CRLF = "\r\n";
        public const int HEXA_ATTEMPTS_COUNT = 3;
        /// <summary>
        /// Equals the -1 that IndexOf and Array.IndexOf return when nothing is found.
        /// </summary>
        public const int BUFFER_INDEX_NO_CONTENT = -1; //Indice de todo el contenido del buffer.
        public const string COMMAND_HEXA_FORMAT = "X";
        public const int CHECKSUM_HEXA_BASE = 16;

        public const string PORT_RS232_STRING = "RS232";
        public const string PORT_CAN_STRING = "CAN";
        public const string HEXA_LINE_PREFIX_LD_INFO = ";DG_FSL";
        /// <summary>
        /// Lookbehind pattern that returns the word following "LD_ID:"; the match is then parsed as
        /// a decimal int.
        /// </summary>
        public const string HEXA_LINE_PREFIX_LD_INFO_VALUE = "(?<=\\bLD_ID:)\\w+";//Agarra la palabra a continuacion del string LD_ID

        /// <summary>
        /// Only names of the form Firmware_&lt;text&gt;(&lt;one of the listed tags&gt;) are offered
        /// by the file selector.
        /// </summary>
        public const string FIRMWARE_FILES_MASK = @"^Firmware_.+\((LCD3|LCD5|LCD7|LCD8|LCD9|LCD10|LCD10_RET|LCD13|LCD14)\)$";
        public const char PATH_SEPATATOR_CHAR = '\\';
        public const string TEXT_SEPARATOR = " | ";
        public const string FILE_EXTENSION_HEXA = ".hex";
        public const string FILE_EXTENSION_SETUP = ".exe";
    }
}
