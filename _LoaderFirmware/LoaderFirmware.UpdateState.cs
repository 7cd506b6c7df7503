namespace _LoaderFirmware
{
    public partial class LoaderFirmware
    {
        private sealed class UpdateState
        {
            #region Local variables

            public static bool hexLoaded;  // indica si cargo un archivo Hexa para actualizar
            public static string hexPath;   // guarda la ruta del archivo cargado para la actualizacion
            public static bool tempPackageReady;  // variable que me permite borrar el archivo temporal extraido del setup
            public static bool isVerified;
            public static bool tempHexReady;
            public static string tempHexFile;
            public static bool isPending;
            public static int lineTotal; //Tamaño del Archivo en lineas
            public static bool versionKnown; // indica si encontro datos de actualizacion en el hexa (tiene el payload!)
            public static FirmwareVersion deviceVersion; // la informacion de version leida del archivo hexa
            public static PortType portTypeChoice; //El tipo de puerto utilizado la Actualizacion
            public static int retryCount; // Contador para el error de ProductTypeDontMatch

            #endregion Local variables

            #region Functions

            public static void Reset() 
            {
                hexLoaded = false;                              // Indica que no hay archivo valido cargado!
                hexPath = string.Empty;                         // el nombre del archivo estara vacio...
                tempPackageReady = false;                       // ningun archivo temporal creado!!!
                isVerified = false;
                lineTotal = 0;                                  // Tamaño del archivo en lineas...
                isPending = false;
                versionKnown = false;                           // no existe informacion para poder efectuar la actualizacion!
                deviceVersion = new FirmwareVersion(0xFF, 0xFF, 0xFF, 0xFF);
                portTypeChoice = PortType.PORT_TYPE_RS232;
                retryCount = 0;
            }

            #endregion Functions
        }

        /// <summary>
        /// Textos de la interfaz obtenidos del archivo de idioma.
        /// </summary>
        private struct UiStrings
        {
            public static string AppTitle;
            public static string MsgNoResponse;
            public static string StatusPrefix;
            public static string MsgUnused;
            public static string UpdateButtonText;
            public static string CheckButtonText;
            public static string TabTitle;
            public static string ErrorCaption;
            public static string MsgUnknown;
            public static string ErrorMessageGeneric;
            public static string MsgFileNotFound;
            public static string MsgSuccess;
            public static string MsgProgress;
            public static string MsgCommLost;
            public static string MsgProductMismatch;
            public static string QuestionCaption;
            public static string QuestionText;
            public static string QuestionSuffix;
            public static string LeftCaption;
            public static string RightCaption;
            public static string MsgMustSelectFirst;
            public static string MsgNoFile;
            public static string MsgUpdateFailed;
            public static string MsgIdle;
        }

        /// <summary>
        /// El estado de actualizacion, ya sea ocios, en proceso, error o finalizado...
        /// </summary>
        public enum UpdateStatus
        {
            Idle = 0,
            InProgress = 1,
            Error = 2,
            Done = 3,
        }

        /// <summary>
        /// Los tipos de error reportados durante el proceso de Actualizacion
        /// </summary>
        public enum UpdateErrorStatus
        {
            Sucess = 0,
            PortDoesNotExist = 1,
            PortNotOpen = 2,
            ProductTypeDontMatch = 3,
            CommuncationLost = 4,
            DeviceDoesNotRespond = 5, //Problemas genericos no existe el producto...
            FileNotFound = 6,
            UnknownError = 7,
            UserCancel = 8,
        }

        /// <summary>
        /// Los tipos de puertos soportados.
        /// </summary>
        public enum PortType 
        {
            PORT_TYPE_RS232 = 0,
            PORT_TYPE_CAN = 1
        }

        private struct PortEntry
        {
            private PortType portType;
            private string portNumber;
            private string portDescription;

            public PortType PortType
            {
                get { return portType; }
                set { portType = value; }
            }

            public string PortNumber
            {
                get { return portNumber; }
                set { portNumber = value; }
            }

            public string PortDescription
            {
                get { return portDescription; }
                set { portDescription = value; }
            }

            public override string ToString()
            {
                return PortDescription;
            }
        }
    }
}
