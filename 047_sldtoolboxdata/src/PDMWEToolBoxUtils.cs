/*
 * Wraps an EdmLib PDM vault for the toolbox. Construction finds the vault, if any, that holds the
 * folder of a given database path, logs into it, records its root folder and caches the folder and
 * file rights for that path. The file, folder and list operations turn local paths into vault
 * objects through GetFileFromPath or GetVaultFolder, then act on them directly or through the
 * batch get, unlock, add and listing utilities. Failures come back as a bool plus an ErrorEnums
 * code, and a few wrappers turn that code into its name as text. The methods share the vault
 * object, the root-folder pair, the login flag and the rights flags; iCommonInit resets all of
 * these and iClearAll resets some of them.
 */
using System;
using System.IO;
using System.Data;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using EdmLib;
using System.Runtime.InteropServices;

namespace sldtoolboxdata
{
	public class PDMWEToolBoxUtils
	{
		/// <summary>
		/// HRESULT-style status codes. Members with the top bit clear (0x0004xxxx, the S_ names)
		/// are success codes, and members with it set (0x8004xxxx, the E_ names) are failures.
		/// unchecked is needed because values such as 0x80040200 (2147746304) exceed int.MaxValue,
		/// so each wraps to a negative int, here -2147220992. Some members share a value, so a
		/// value converted back to this enum cannot tell those names apart.
		/// </summary>
		internal enum EdmErrorCode
		{
			/// <summary>
			/// Some success codes differ from failure codes only in the top bit: 0x00040201 here
			/// and E_EDM_NOT_INITIALIZED at 0x80040201 share the low part, so any test must compare
			/// the whole value.
			/// </summary>
			S_EDM_REFRESH_LIST = unchecked((int)0x00040201),
			S_EDM_REFRESH_TREE = unchecked((int)0x00040202),
			S_EDM_TRY_AGAIN = unchecked((int)0x00040203),
			S_EDM_REFRESH_MENU = unchecked((int)0x00040218),
			S_EDM_MENU_ITEM_NOT_APPLICABLE = unchecked((int)0x00040219),
			S_EDM_INVALID_FILE = unchecked((int)0x0004023C),
			E_EDM_LOGIN_FAILED = unchecked((int)0x80040200),
			E_EDM_NOT_INITIALIZED = unchecked((int)0x80040201),
			E_EDM_HAS_NO_PARENT = unchecked((int)0x80040202),
			E_EDM_PERMISSION_DENIED = unchecked((int)0x80040203),
			E_EDM_NOT_LOGGED_IN = unchecked((int)0x80040204),
			E_EDM_ALREADY_LOGGED_IN = unchecked((int)0x80040205),
			E_EDM_CANT_OPEN_DATABASE = unchecked((int)0x80040206),
			E_EDM_DATABASE_ACCESS = unchecked((int)0x80040207),
			E_EDM_END_OF_LIST = unchecked((int)0x80040208),
			E_EDM_RCE_ERROR = unchecked((int)0x80040209),
			E_EDM_LOCKED = unchecked((int)0x8004020A),
			E_EDM_FILE_SHARE_ERROR = unchecked((int)0x8004020B),
			E_EDM_MISSING_ATTRIBUTE = unchecked((int)0x8004020C),
			E_EDM_UPDATE_ATT_FAILED = unchecked((int)0x8004020D),
			E_EDM_MAPPING_FOUND = unchecked((int)0x8004020E),
			E_EDM_NAME_ALREADY_EXISTS = unchecked((int)0x8004020F),
			E_EDM_FILE_NOT_LOCKED_BY_YOU = unchecked((int)0x80040210),
			E_EDM_FILE_IS_LOCKED = unchecked((int)0x80040211),
			E_EDM_LOCKED_BY_ANOTHER_USER = unchecked((int)0x80040212),
			E_EDM_FILE_NOT_FOUND = unchecked((int)0x80040213),
			E_EDM_FOLDER_NOT_FOUND = unchecked((int)0x80040214),
			E_EDM_LOCKED_ON_OTHER_COMPUTER = unchecked((int)0x80040215),
			E_EDM_STATE_NOT_FOUND = unchecked((int)0x80040216),
			E_EDM_OPERATION_REFUSED_BY_PLUGIN = unchecked((int)0x8004021A),
			E_EDM_ALREADY_INITIALIZED = unchecked((int)0x8004021B),
			E_EDM_INVALID_NAME = unchecked((int)0x8004021D),
			E_EDM_COULD_NOT_CREATE_LOCAL_FOLDER = unchecked((int)0x8004021E),
			E_EDM_FOLDER_NOT_EMPTY = unchecked((int)0x8004021F),
			E_EDM_SERVER_NOT_FOUND = unchecked((int)0x80040220),
			/// <summary>
			/// Same value as E_EDM_CANT_OPEN_DATABASE, so both names stand for one code.
			/// </summary>
			E_EDM_COULD_NOT_OPEN_DATABASE = unchecked((int)0x80040206),
			E_EDM_DATASOURCE_NOT_FOUND = unchecked((int)0x80040222),
			E_EDM_HAS_NO_PREVIEW = unchecked((int)0x80040223),
			E_EDM_INVALID_REVISION_NUMBER = unchecked((int)0x80040224),
			E_EDM_INVALID_TYPE = unchecked((int)0x80040225),
			E_EDM_CANCELLED_BY_USER = unchecked((int)0x80040226),
			E_EDM_HAS_NO_CARD = unchecked((int)0x80040227),
			E_EDM_IO_ERROR = unchecked((int)0x80040228),
			E_EDM_INVALID_FILE = unchecked((int)0x80040229),
			E_EDM_NO_MATCHING_PLUGIN = unchecked((int)0x8004022A),
			/// <summary>
			/// iInitToolboxVaultName compares a caught exception's HRESULT against this value,
			/// written there as a literal, and treats a match as the path lying in no vault.
			/// </summary>
			E_EDM_KEY_NOT_FOUND = unchecked((int)0x8004022B),
			E_EDM_VALUE_NOT_UNIQUE = unchecked((int)0x8004022C),
			E_EDM_FILE_IS_REFERENCED = unchecked((int)0x8004022D),
			E_EDM_VERSION_MISMATCH = unchecked((int)0x8004022E),
			E_EDM_CIRCULAR_XREF = unchecked((int)0x8004022F),
			E_EDM_INVALID_QUERY = unchecked((int)0x80040230),
			E_EDM_END_OF_REV_GEN_LIST_STOP = unchecked((int)0x80040231),
			E_EDM_END_OF_REV_GEN_LIST_CONTINUE = unchecked((int)0x80040232),
			E_EDM_CONDITIONS_NOT_MET = unchecked((int)0x80040233),
			E_EDM_TRANSITION_ACTION_FAILED = unchecked((int)0x80040234),
			E_EDM_MAILSERVER_NOT_INSTALLED = unchecked((int)0x80040235),
			E_EDM_MISSING_MANDATORY_VALUE = unchecked((int)0x80040236),
			E_EDM_NO_REVISION_ON_REFERENCE = unchecked((int)0x80040237),
			E_EDM_REVISION_ON_OLD_VERSION = unchecked((int)0x80040238),
			E_EDM_DISK_FULL = unchecked((int)0x80040239),
			E_EDM_END_OF_SN_FILE = unchecked((int)0x8004023A),
			E_EDM_SN_FILE_NOT_FOUND = unchecked((int)0x8004023B),
			E_EDM_EXCLUDED_FROM_PREVIEW = unchecked((int)0x8004023C),
			E_EDM_DISABLED = unchecked((int)0x8004023D),
			E_EDM_UNSUPPORTED_PROGRAM_VERSION = unchecked((int)0x8004023E),
			E_EDM_ARCHIVE_SERVER_NOT_FOUND = unchecked((int)0x8004023F),
			E_EDM_NULL_VALUE = unchecked((int)0x80040240),
			E_EDM_INVALID_ID = unchecked((int)0x80040241),
			E_EDM_BAD_LENGTH = unchecked((int)0x80040242),
			E_EDM_ARCHIVE_LOGIN_FAILED = unchecked((int)0x80040243),
			E_EDM_VARIABLE_USED_IN_COLUMN = unchecked((int)0x80040244),
			E_EDM_MISSING_PLUGIN_COMPONENT = unchecked((int)0x80040245),
			E_EDM_NOT_POWER_USER = unchecked((int)0x80040246),
			E_EDM_NO_REVISION_GENERATOR = unchecked((int)0x80040247),
			E_EDM_TOO_MANY_USERS = unchecked((int)0x80040248),
			E_EDM_NEED_MIGRATING = unchecked((int)0x80040249),
			E_EDM_WF_HAS_FILES = unchecked((int)0x8004024A),
			E_EDM_DUPLICATE_SEARCH_FAVORITE_NAME = unchecked((int)0x8004024B),
			E_EDM_MISSING_VIEW_INFO = unchecked((int)0x8004024C),
			E_EDM_VAULT_ALREADY_EXISTS = unchecked((int)0x8004024D),
			E_EDM_LOGIN_LOCK = unchecked((int)0x8004024E),
			E_EDM_MISSING_SEARCH_PROC = unchecked((int)0x8004024F),
			E_EDM_REVGENERATOR_IN_USE = unchecked((int)0x80040250),
			E_EDM_REVISION_NO_VERSION = unchecked((int)0x80040251),
			E_EDM_VARIABLE_NOT_FOUND = unchecked((int)0x80040252),
			E_EDM_REVISION_CHANGED = unchecked((int)0x80040253),
			E_EDM_NO_SECPKG_FOUND = unchecked((int)0x80040254),
			E_EDM_REVNUMBER_IN_USE = unchecked((int)0x80040255),
			E_EDM_INVALID_SERIAL_NUMBER_NAME = unchecked((int)0x80040256),
			E_EDM_FILES_WERE_LOCKED = unchecked((int)0x80040257),
			E_EDM_DOCTYPE_IN_USE = unchecked((int)0x80040258),
			E_EDM_DOCTYPE_EXISTS = unchecked((int)0x80040259),
			E_EDM_MISSING_PTID = unchecked((int)0x8004025A),
			E_EDM_CANT_START_EDMSERVER = unchecked((int)0x8004025B),
			E_EDM_NO_DOCTYPE = unchecked((int)0x8004025C),
			E_EDM_NO_WORKFLOW = unchecked((int)0x8004025D),
			E_EDM_REVGEN_EXISTS = unchecked((int)0x8004025E),
			E_EDM_REVNUM_EXISTS = unchecked((int)0x8004025F),
			E_EDM_INVALID_WORKFLOW_ID = unchecked((int)0x80040260),
			E_EDM_INVALID_WORKFLOW_TRANSITION_ID = unchecked((int)0x80040261),
			E_EDM_INVALID_WORKFLOW_STATE_ID = unchecked((int)0x80040262),
			E_EDM_INVALID_CATEGORY_ID = unchecked((int)0x80040263),
			E_EDM_INVALID_FILE_ID = unchecked((int)0x80040264),
			E_EDM_USER_BLOCKED = unchecked((int)0x80040265),
			E_EDM_LOCK_ERRORS = unchecked((int)0x80040266),
			E_EDM_DATABASE_LINK_FAILURE = unchecked((int)0x80040267),
			E_EDM_DUPLICATE_GROUP_NAME = unchecked((int)0x80040268),
			E_EDM_UNSYNCED_CLOCK = unchecked((int)0x80040269),
			E_EDM_FILE_FORMAT_UNSUPPORTED_BY_CONISIO_VERSION = unchecked((int)0x8004026A),
			E_EDM_OPERATION_UNSUPPORTED_BY_CONISIO_VERSION = unchecked((int)0x8004026B),
			E_EDM_XREF_OUTSIDE_VAULT = unchecked((int)0x8004026C),
			E_EDM_FILE_DELETED = unchecked((int)0x8004026D),
			E_EDM_MISSING_URL_PARAM = unchecked((int)0x8004026E),
			E_EDM_UNSUPPORTED_SN_TYPE = unchecked((int)0x8004026F),
			E_EDM_PROGRAM_VERSION_MISMATCH = unchecked((int)0x80040270),
			E_EDM_PATH_TOO_LONG = unchecked((int)0x80040271),
			E_EDM_MISSING_CONISIO_MODULE = unchecked((int)0x80040272),
			E_EDM_SKIP_FILE = unchecked((int)0x80040273),
			E_EDM_INVALID_TRANSITION_WEB = unchecked((int)0x80040274),
			E_EDM_COLD_STORAGE_SCHEMA_NOT_FOUND = unchecked((int)0x80040275),
			E_EDM_NO_ACTIVE_COLDSTORAGE_OPERATION = unchecked((int)0x80040276),
			E_EDM_COLD_STORE_SCHEMA_EXISTS = unchecked((int)0x80040277),
			E_EDM_FILE_IN_COLDSTORAGE = unchecked((int)0x80040278),
			E_EDM_ROLLBACK_PAST_COLDSTORED = unchecked((int)0x80040279),
			E_EDM_COULD_NOT_OPEN_CLIPBOARD = unchecked((int)0x8004027A),
			E_EDM_REFERENCE_EXISTS = unchecked((int)0x8004027B),
			E_EDM_SQLSERVER_UNSUPPORTED_VERSION = unchecked((int)0x8004027C),
			E_EDM_GET_EDMFORMATROUTER = unchecked((int)0x8004027D),
			E_EDM_CARD_NOT_FOUND = unchecked((int)0x8004027E),
			E_EDM_INDEXER_NOT_STARTED = unchecked((int)0x8004027F),
			E_EDM_AUTO_LOGGED_OUT = unchecked((int)0x80040280),
			E_EDM_FILE_ALREADY_OPEN = unchecked((int)0x80040281),
			E_EDM_FILE_NOT_OPEN = unchecked((int)0x80040282),
			E_EDM_INSUFFICIENT_SQL_PERMISSION = unchecked((int)0x80040283),
			E_EDM_ADDIN_LOADCONFLICT = unchecked((int)0x80040284),
			E_EDM_LOCAL_FILE_NOT_FOUND = unchecked((int)0x80040285),
			E_EDM_FILE_NAME_NOT_GLOBALLY_UNIQUE = unchecked((int)0x80040286),
			E_EDM_INVALID_USER_NAME = unchecked((int)0x80040287),
			E_EDM_USER_NAME_NOT_UNIQUE = unchecked((int)0x80040288),
			E_EDM_ALL_USERS_NOT_VALIDATED = unchecked((int)0x80040289),
			E_EDM_USER_NAME_ALREADY_EXISTS = unchecked((int)0x8004028A),
			E_EDM_INVALID_COMPLETE_NAME = unchecked((int)0x8004028B),
			E_EDM_INVALID_EMAIL = unchecked((int)0x8004028C),
			E_EDM_INVALID_INITIALS = unchecked((int)0x8004028D),
			E_EDM_INVALID_USER_DATA = unchecked((int)0x8004028E),
			E_EDM_INVALID_PASSWORD = unchecked((int)0x8004028F),
			E_EDM_COLUMN_VIEW_NOT_FOUND = unchecked((int)0x80040290),
			E_EDM_INVALID_COLUMN_VIEW = unchecked((int)0x80040291),
			E_EDM_USER_NOT_FOUND_IN_ARCHIVE_SERVER = unchecked((int)0x80040292),
			E_EDM_PASSWORD_NOT_EMPTY = unchecked((int)0x80040293),
			E_EDM_INVALID_GROUP_NAME = unchecked((int)0x80040294),
			E_EDM_GROUP_NAME_NOT_UNIQUE = unchecked((int)0x80040295),
			E_EDM_INVALID_GROUP_DESCRIPTION = unchecked((int)0x80040296),
			E_EDM_GROUP_NAME_ALREADY_EXISTS = unchecked((int)0x80040297),
			E_EDM_ALL_GROUPS_NOT_VALIDATED = unchecked((int)0x80040298),
			E_EDM_INVALID_GROUP_MEMBER_ID = unchecked((int)0x80040299),
			S_FVC_STARTED = unchecked((int)0x00040001),
			S_FVC_PROGRESS = unchecked((int)0x00040400),
			/// <summary>
			/// The FVC block reuses several EDM values: this one equals E_EDM_CANCELLED_BY_USER,
			/// E_FVC_LOCAL_DISK_FULL equals E_EDM_DISK_FULL and E_FVC_RCE_ERROR equals
			/// E_EDM_RCE_ERROR.
			/// </summary>
			E_FVC_CANCELLED_BY_USER = unchecked((int)0x80040226),
			E_FVC_FILE_NOT_FOUND = unchecked((int)0x80040400),
			E_FVC_ARCHIVE_DISK_FULL = unchecked((int)0x80040401),
			E_FVC_LOCAL_DISK_FULL = unchecked((int)0x80040239),
			E_FVC_TIMEOUT = unchecked((int)0x80040403),
			E_FVC_CANT_OPEN_TEMPFILE = unchecked((int)0x80040404),
			E_FVC_INVALID_OPERATION = unchecked((int)0x80040405),
			E_FVC_END_OF_FILE = unchecked((int)0x80040406),
			E_FVC_IO_ERROR = unchecked((int)0x80040407),
			E_FVC_ARCHIVE_EXISTS = unchecked((int)0x80040408),
			E_FVC_RCE_ERROR = unchecked((int)0x80040209),
			E_FVC_REVISION_MISMATCH = unchecked((int)0x8004040A),
			E_FVC_CANT_OPEN_LOCAL_FILE = unchecked((int)0x8004040B),
			E_FVC_CANT_OPEN_ARCHIVE = unchecked((int)0x8004040C),
			E_FVC_ARCHIVE_NO_RIGHTS = unchecked((int)0x8004040D),
			E_FVC_ARCHIVE_IS_LOCKED = unchecked((int)0x8004040E),
			E_FVC_CANT_LOCK_ARCHIVE = unchecked((int)0x8004040F),
			E_FVC_TOO_MANY_FILES = unchecked((int)0x80040410),
			E_FVC_WRONG_MODE = unchecked((int)0x80040411),
			E_FVC_CANT_OPEN_REGISTRY = unchecked((int)0x80040412),
			E_FVC_CANT_READ_REGISTRY = unchecked((int)0x80040413),
			E_FVC_CANT_CLOSE_REGISTRY = unchecked((int)0x80040414),
			E_FVC_SOCKET_CANT_CREATE = unchecked((int)0x80040415),
			E_FVC_SOCKET_CANT_BIND = unchecked((int)0x80040416),
			E_FVC_SOCKET_CANT_LISTEN = unchecked((int)0x80040417),
			E_FVC_SOCKET_CANT_ACCEPT = unchecked((int)0x80040418),
			E_FVC_SOCKET_CANT_CLOSE = unchecked((int)0x80040419),
			E_FVC_SOCKET_CANT_CONNECT = unchecked((int)0x8004041A),
			E_FVC_SOCKET_SEND_TIMEOUT = unchecked((int)0x8004041B),
			E_FVC_SOCKET_CANT_SEND = unchecked((int)0x8004041C),
			E_FVC_SOCKET_RECEIVE_TIMEOUT = unchecked((int)0x8004041D),
			E_FVC_SOCKET_CANT_RECEIVE = unchecked((int)0x8004041E),
			E_FVC_SOCKET_CANT_GET_PEERNAME = unchecked((int)0x8004041F),
			E_FVC_SOCKET_CANT_GET_SOCKET_NAME = unchecked((int)0x80040420),
			E_FVC_SOCKET_CANT_GET_HOSTBYNAME = unchecked((int)0x80040421),
			E_FVC_SOCKET_CANT_GET_HOSTBYADDRESS = unchecked((int)0x80040422),
			E_FVC_UNKNOWN_ERROR = unchecked((int)0x80040423),
			E_FVC_SERVER_SHUTTING_DOWN = unchecked((int)0x80040424),
			E_FVC_CANT_WRITE_TO_REGISTRY = unchecked((int)0x80040425),
			E_FVC_WAIT = unchecked((int)0x80040426),
			E_FVC_NO_PARENT_FOLDER = unchecked((int)0x80040427),
			E_FVC_CANT_CREATE_DIR = unchecked((int)0x80040428),
			E_FVC_VAULT_EXISTS = unchecked((int)0x80040429),
			E_FVC_DIRS_LEFT = unchecked((int)0x8004042A),
			E_FVC_REMOTE_CANT_CONNECT = unchecked((int)0x8004042B),
			E_FVC_REMOTE_NOT_VALID_DEFAULT = unchecked((int)0x8004042C),
			E_FVC_CANT_DELETE_ROOT_FOLDER = unchecked((int)0x8004042D),
			E_FVC_SQLDMO_BAD_VERSION = unchecked((int)0x8004042E),
			E_FVC_SQLDMO_NOT_INSTALLED = unchecked((int)0x8004042F),
			E_FVC_SQLDMO_ERROR = unchecked((int)0x80040430),
			E_FVC_CANT_CREATE_ROOT_FOLDER = unchecked((int)0x80040431),
			/// <summary>
			/// This member and E_FVC_RCE_ERR_LAST mark the two ends of a span from 0x80040432 to
			/// 0x800404C4, which holds 147 values counting both ends; the next named code follows
			/// right after it.
			/// </summary>
			E_FVC_RCE_ERR_FIRST = unchecked((int)0x80040432),
			E_FVC_RCE_ERR_LAST = unchecked((int)0x800404C4),
			E_FVC_NOT_DOMAIN_MEMBER = unchecked((int)0x800404C5),
			E_FVC_RCERAW_PARSE = unchecked((int)0x800404C6),
			E_FVC_CANT_UNLOCK_ARCHIVE = unchecked((int)0x800404C7),
			E_FVC_CANT_FIND_ARCHIVE_SERVER = unchecked((int)0x800404C8),
			E_FVC_COULD_NOT_REPLICATE = unchecked((int)0x800404C9),
			E_FVC_CANT_GET_COMPUTER_NAME = unchecked((int)0x800404CA),
			E_FVC_SCHEDULE_PARSE_ERROR = unchecked((int)0x800404CB),
			E_FVC_SOCKET_CLOSED = unchecked((int)0x800404CC),
			E_FVC_VAULT_DOESNT_EXIST = unchecked((int)0x800404CD),
			E_FVC_BAD_LOGIN_TYPE = unchecked((int)0x800404CE),
			E_FVC_BAD_SQL_ACCOUNT = unchecked((int)0x800404CF),
			E_FVC_BAD_USER_ACCOUNT = unchecked((int)0x800404D0),
			E_FVC_NO_COLDSTORAGE_HANDLER = unchecked((int)0x800404D1),
			E_FVC_WRONG_REPLICATED_SQL_INFORMATION = unchecked((int)0x800404D2),
			E_FVC_SERVER_DISCONNECTED = unchecked((int)0x800404D3),
			E_FVC_VAULT_VERSION_TOO_OLD = unchecked((int)0x800404D4)
		};

		/// <summary>
		/// Root folder object of the logged-in vault. It is kept in step with m_sRootFolder, its
		/// local path, and IsValid needs both.
		/// </summary>
		private IEdmFolder5 m_pRootFolder;
		/// <summary>
		/// Vault COM object created in iCommonConstruction. Null means creation failed or iClearAll
		/// ran, and IsValid then reports false.
		/// </summary>
		private IEdmVault7 m_pVault;
		/// <summary>
		/// Name found by iInitToolboxVaultName for the database folder; iLoginToToolboxVault
		/// refuses to run while it is empty.
		/// </summary>
		private string m_sVaultName;
		private string m_sRootFolder;
		/// <summary>
		/// Folder part of the database path passed to the constructor, used for the vault-name
		/// lookup; iClearAll empties it.
		/// </summary>
		private string m_sFilePath;
		/// <summary>
		/// Set to true only after LoginAuto returns without throwing.
		/// </summary>
		private bool m_bSuccessLogin;
		/// <summary>
		/// Text describing a failure to create the vault object during construction.
		/// </summary>
		private string m_sError;
		/// <summary>
		/// Last error code set during initialisation, read through EnumInValidError; it is eOk when
		/// the path lies in no vault.
		/// </summary>
		private ErrorEnums m_enumInvalidError;

		/// <summary>
		/// SetupFolderAndFileRights fills the eight rights flags below for the path given at
		/// construction. The file flags stay false when the file is not in the vault.
		/// </summary>
		private bool m_bFileHasReadRight;
		private bool m_bFileHasLockRight;
		private bool m_bFileHasAddRight;
		private bool m_bFileHasGetLatestRight;
		private bool m_bFolderHasReadRight;
		private bool m_bFolderHasLockRight;
		private bool m_bFolderHasAddRight;
		private bool m_bFolderHasGetLatestRight;
		/// <summary>
		/// Vault user ID of the Windows login, read after a successful LoginAuto; it keeps its
		/// default of 0 otherwise.
		/// </summary>
		private int m_nUserID;

		/// <summary>
		/// Use this form when the toolbox database path is known; the folder of that path decides
		/// which vault is used.
		/// </summary>
		public PDMWEToolBoxUtils(string sDatabaseName)
		{
			iCommonConstruction(sDatabaseName);
		}

		/// <summary>
		/// With no database path, the vault lookup starts from the empty m_sFilePath that
		/// iCommonInit sets.
		/// </summary>
		public PDMWEToolBoxUtils()
		{
			iCommonConstruction("");
		}

		// Overrideable in the client
		virtual public void iCommonInit()
		{
			// Puts each listed field back to its not-connected state; iCommonConstruction calls
			// this first. An override that skips these resets leaves IsValid and the rights
			// properties reading stale values. m_nUserID is not reset here.
			m_pVault = null;
			m_pRootFolder = null;
			m_bSuccessLogin = false;
			m_sVaultName = String.Empty;
			m_sRootFolder = String.Empty;
			m_bSuccessLogin = false;
			m_enumInvalidError = ErrorEnums.eOk;
			m_sFilePath = String.Empty;

			m_bFileHasReadRight = false;
			m_bFileHasLockRight = false;
			m_bFileHasAddRight = false;
			m_bFileHasGetLatestRight = false;
			m_bFolderHasReadRight = false;
			m_bFolderHasLockRight = false;
			m_bFolderHasAddRight = false;
			m_bFolderHasGetLatestRight = false;
		}

		/// <summary>
		/// Runs start-up in a fixed order: reset fields, create the vault object, derive the
		/// database folder, find the vault name, log in, read the root folder, then cache rights.
		/// Each step needs the one before it: login needs m_sVaultName, and
		/// SetupFolderAndFileRights returns early unless IsValid passes, which needs the root
		/// folder. The bool results of login and root-folder setup are not checked here; the
		/// IsValid test at the end covers both. Any failure leaves the object cleared instead of
		/// throwing.
		/// </summary>
		virtual public void iCommonConstruction(string sDatabaseName)
		{
			// Clears everything first, so fields from an earlier construction of the same object
			// cannot outlive a failed one.
			iCommonInit();
			try
			{
				m_pVault = new EdmVault5Class();
				if (m_pVault == null)
				{
					ErrorString = "Failed to create EdmVault5 object";
				}
			}
			catch(Exception ex)
			{
				// A creation failure returns with m_pVault null, so IsValid stays false and only
				// ErrorString explains why; m_enumInvalidError is left at eOk.
				ErrorString = "Failed to connect to PDMWE, " + ex.Message;
				m_pVault = null;
				return;
			}

			try
			{
				// Determine the database's folder
				if (!String.IsNullOrEmpty(sDatabaseName))
				{
					// Only the folder is kept, because the vault lookup works on the directory
					// that holds the database file.
					m_sFilePath = StringUtil.GetDirectory(sDatabaseName);
				}

				m_sFilePath = StringUtil.RemoveSequentialSlashes(m_sFilePath);

				// The result has three states: 1 means a vault name was found, 0 means the path is
				// in no vault, and -1 means the lookup failed with m_enumInvalidError already set.
				int success = iInitToolboxVaultName(m_sFilePath);
				if (success <= 0)
				{
					iClearAll();
					// For -1 the code set by iInitToolboxVaultName is kept; for 0 it is forced
					// back to eOk.
					if (success == 0)
					{
						m_enumInvalidError = ErrorEnums.eOk; // No vault found is ok
					}
				}
				else if (success > 0)
				{
					// A vault name was found
					iLoginToToolboxVault();

					// Get relative root folder and full name
					iInitRootFolderPath();

					// Get file access rights
					SetupFolderAndFileRights(sDatabaseName);

					// Catches a failed login or root-folder read, since either one leaves IsValid
					// false; clearing then drops the vault object so later calls fail at their
					// IsValid check.
					if (!this.IsValid())
					{
						iClearAll();
					}
				}
			}
			catch (System.Exception ex)
			{
				// An exception from the lookup, login or rights steps ends the same way as a
				// failed check: the object is cleared and no error reaches the caller.
				iClearAll();
			}
		}

		/// <summary>
		/// Drops the vault and root-folder references and empties the name and path strings, which
		/// alone makes IsValid false. The login flag, user ID, error code and rights flags keep
		/// their values, so read them only together with IsValid.
		/// </summary>
		protected void iClearAll()
		{
			if (m_pVault != null)
			{
				m_pVault = null;
			}

			if (m_pRootFolder != null)
			{
				m_pRootFolder = null;
			}

			m_sVaultName = string.Empty;
			m_sRootFolder = string.Empty;
			m_sFilePath = string.Empty;
		}

		/// <summary>
		/// True when the folder that parts made per size are saved to (the copy-part folder of
		/// the toolbox settings) is a folder of this vault.
		/// </summary>
		public bool CopiedPartsInVault
		{
			// IsValid is evaluated first, so the folder lookup never runs on a null vault. A new
			// ToolboxSettings object is built on each read to get the current copy-part folder.
			get { return IsValid() && m_pVault.GetFolderFromPath(new ToolboxSettings().CopyPartFolder) != null; }
		}

		public bool IsValid()
		{
			// All five must hold: vault object, root folder object, vault name, root folder path
			// and a successful login. A cleared object fails the first test, so the later tests
			// never touch a null reference.
			return (m_pVault != null && m_pRootFolder != null && !String.IsNullOrEmpty(m_sVaultName) && !String.IsNullOrEmpty(m_sRootFolder) && m_bSuccessLogin);
		}
		
		/// <summary>
		/// Adds an existing local file to the vault under its own name, creating the vault folder
		/// for its directory when that directory lies under the root. Returns true without adding
		/// when the file is already in that vault folder. Returns false when the file is missing
		/// locally, its folder cannot be found or created, or the add throws.
		/// </summary>
		public bool AddAFile(string sFilename)
		{
			try
			{
				if (!System.IO.File.Exists(sFilename))
				{
					return false;
				}

				// Get EDM folder
				IEdmFolder5 pFolder = GetVaultFolder(System.IO.Path.GetDirectoryName(sFilename), true);
				if (pFolder == null)
				{
					return false;
				}

				IEdmFile5 pEdmFile = null;
				// An exception here is treated the same as no file, so the add below still runs.
				try
				{
					pEdmFile = pFolder.GetFile(System.IO.Path.GetFileName(sFilename));
				}
				catch (System.Exception ex)
				{
				}

				if (pEdmFile != null)
				{
					return true; //Already exists
				}
				
				// Add file
				pFolder.AddFile(0, sFilename, System.IO.Path.GetFileName(sFilename), 0);
			}
			catch (Exception ex)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Splits a target path into directory and file name, creating the directory when it is
		/// missing and bCreateDirIfNotExists allows it. Example with root C:\Vault: for
		/// C:\Vault\Parts\a.sldprt with Parts missing, the relative part \Parts goes to
		/// CreateFolderPath and the outputs become C:\Vault\Parts and a.sldprt. A bare name such as
		/// a.sldprt has no directory, so it comes back whole in sFilename with sDirectory empty.
		/// </summary>
		private ErrorEnums GetDirectoryAndFilename(string sFullPath, bool bCreateDirIfNotExists, ref string sDirectory, ref string sFilename)
		{
			// Both outputs are emptied first, so an early return leaves them empty unless a branch
			// below has already set them.
			sDirectory = "";
			sFilename = "";
			try
			{
				string sDir = System.IO.Path.GetDirectoryName(sFullPath);
				if (sDir == null || sDir == "")
				{
					sFilename = sFullPath;
					return ErrorEnums.eOk;
				}
				
				if (!System.IO.Directory.Exists(sDir))
				{
					if (!bCreateDirIfNotExists)
					{
						return ErrorEnums.eFailedToCreateFolder;
					}

					try
					{
						// Creating needs the root folder even for paths outside the vault, because
						// this check comes before the branch below.
						if (m_sRootFolder == "" || m_pRootFolder == null)
						{
							return ErrorEnums.eErrPDMWEUnableToInitNoRootFolder;
						}

						// Is the directory relative to the vault root?
						if (sDir.StartsWith(m_sRootFolder, StringComparison.InvariantCultureIgnoreCase))
						{
							string sRelPath = sDir.Substring(m_sRootFolder.Length);
							IEdmFolder5 vaultFolder = m_pRootFolder.CreateFolderPath(sRelPath, 0);
						}
						else
						{
							System.IO.Directory.CreateDirectory(sDir);
						}
						GetVaultFolder(sDir); // Add to vault
						// The on-disk check is the success test for both branches: if the folder
						// does not appear locally, the result is eFailedToCreateFolder.
						if (!System.IO.Directory.Exists(sDir))
						{
							return ErrorEnums.eFailedToCreateFolder;
						}
						sDirectory = sDir;
					}
					catch (System.Exception ex1)
					{
						return ErrorEnums.eFailedToCreateFolder;
					}

					// A path that ends in a separator yields an empty file name, and sFilename
					// then stays empty.
					string sFile = System.IO.Path.GetFileName(sFullPath);
					if (sFile != "")
					{
						sFilename = sFile;
					}
				}
				else
				{
					sDirectory = sDir;
					string sFile = System.IO.Path.GetFileName(sFullPath);
					if (sFile != "")
					{
						sFilename = sFile;
					}
				}
			}
			catch (Exception ex)
			{
				return ErrorEnums.eFailedToCreateFolder;
			}
			return ErrorEnums.eOk;
		}

		/// <summary>
		/// Copies a file to a new path. If the source is not a vault file but the destination
		/// folder can be found or created, the file is copied on disk and added to the vault under
		/// the destination name. If the source is a vault file, the vault copies it by ID into the
		/// destination folder under sToFilename. Any exception gives false.
		/// </summary>
		public bool MakeCopyOfFile(string sCopyFromFilename, string sCopyToFilenameOrDir)
		{
			try
			{
				if (!System.IO.File.Exists(sCopyFromFilename))
				{
					return false;
				}

				// Get directory and filename for copy to path
				string sToDir = "";
				string sToFilename = "";
				// The returned ErrorEnums is not examined; the null checks on the folders below
				// decide the outcome.
				GetDirectoryAndFilename(sCopyToFilenameOrDir, true, ref sToDir, ref sToFilename);

				IEdmFolder5 copyFromParentFolder = null;
				// Vault is the public property over m_pVault; with no vault object this call
				// throws and the catch returns false.
				IEdmFile5 copyFromFile = Vault.GetFileFromPath(sCopyFromFilename, out copyFromParentFolder);
				IEdmFolder5 copyToParentFolder = GetVaultFolder(sToDir, true);

				if (copyFromFile == null && copyToParentFolder != null)
				{
					// File is not in the Vault, just copy
					// Physically copy file
					System.IO.File.Copy(sCopyFromFilename, sCopyToFilenameOrDir);

					// Add in the Vault
					copyToParentFolder.AddFile(0, sCopyToFilenameOrDir, System.IO.Path.GetFileName(sCopyToFilenameOrDir), 0);
					return true;
				}

				// Reached when the source is a vault file or the destination folder is unknown;
				// either missing folder, or a missing file, gives false.
				if (copyFromParentFolder == null || copyToParentFolder == null || copyFromFile == null)
				{
					return false;
				}
				copyToParentFolder.CopyFile(copyFromFile.ID, copyFromParentFolder.ID, 0, sToFilename, 0);
			}
			catch (Exception ex)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Moves a vault file into another vault folder, then renames it if the destination names a
		/// different file. The destination must resolve as a vault folder through GetVaultFolder,
		/// which here does not create it; GetDirectoryAndFilename may have created the folder
		/// first. Any exception returns false, and a move that succeeded stays in place if the
		/// rename then fails.
		/// </summary>
		public bool MoveFile(string sMoveFromFilename, string sMoveToFilenameOrDir)
		{
			try
			{
				if (!System.IO.File.Exists(sMoveFromFilename))
				{
					return false;
				}

				// Get directory and filename for copy to path
				string sToDir = "";
				string sToFilename = "";
				GetDirectoryAndFilename(sMoveToFilenameOrDir, true, ref sToDir, ref sToFilename);

				IEdmFolder5 moveFromParentFolder = null;
				IEdmFile5 moveFromFile = Vault.GetFileFromPath(sMoveFromFilename, out moveFromParentFolder);
				IEdmFolder5 moveToParentFolder = GetVaultFolder(sToDir);


				if (moveFromParentFolder == null || moveToParentFolder == null || moveFromFile == null)
				{
					return false;
				}

				// Move is reached through IEdmFile6. A COM object without that interface makes the
				// cast throw, and the catch returns false.
				IEdmFile6 moveFromFileEx = (IEdmFile6)moveFromFile;
				if(moveFromFileEx == null)
				{
					return false;
				}

				moveFromFileEx.Move(0, moveFromParentFolder.ID, moveToParentFolder.ID, 0);

				// Use this call because Move doesn't support rename in one step
				if (sToFilename != "" && !sToFilename.Equals(System.IO.Path.GetFileName(sMoveFromFilename)))
				{
					IEdmFolder5 testFolder = null;
					string sNewFilename = sToDir + "\\" + System.IO.Path.GetFileName(sMoveFromFilename);
					IEdmFile5 verifyFile = Vault.GetFileFromPath(sNewFilename, out testFolder);
					// If the moved file is not found under its old name in the new folder, the
					// rename is skipped and the method still returns true.
					if (verifyFile != null)
					{
						verifyFile.Rename(0, sToFilename, true);
					}
				}
			}
			catch (Exception ex)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Deletes a vault folder through its parent, so a folder with no parent folder is refused,
		/// as is a path that is not a vault folder. There is no try block here: exceptions from the
		/// vault calls reach the caller instead of becoming false.
		/// </summary>
		public bool DeleteDirectory(string sDirectoryName)
		{
			IEdmFolder5 pFolder = GetVaultFolder(sDirectoryName);
			if (pFolder == null)
			{
				return false;
			}
			if (pFolder.ParentFolder == null)
			{
				return false;
			}
			pFolder.ParentFolder.DeleteFolder(0, pFolder.ID, true);
			return true;
		}

		public bool RenameFolder(string sOriginalFolder, string sNewFolderName)
		{
			// Renames a vault folder in place, passing sNewFolderName unchanged to Rename. A path
			// that is not a vault folder gives null and false, and any exception also gives false.
			try
			{
				IEdmFolder6 moveFromFolderEx = (IEdmFolder6)GetVaultFolder(sOriginalFolder);
				if (moveFromFolderEx != null)
				{
					moveFromFolderEx.Rename(0, sNewFolderName, 0);
					return true;
				}
			}
			catch (System.Exception ex)
			{
			}

			return false;
		}


		public bool MoveFolder(string sOriginalFolder, string sNewFolder)
		{
			// Moves one vault folder into another. Both must already be vault folders, since
			// neither lookup creates anything. Exceptions give false.
			try
			{
				IEdmFolder6 moveFromFolderEx = (IEdmFolder6)GetVaultFolder(sOriginalFolder);
				if (moveFromFolderEx != null)
				{
					IEdmFolder5 moveToFolder = GetVaultFolder(sNewFolder);
					if (moveToFolder != null)
					{
						moveFromFolderEx.Move(0, moveToFolder.ID, 0);
						return true;
					}
				}
			}
			catch (System.Exception ex)
			{
			}

			return false;
		}

		/// <summary>
		/// Renames a vault file within its current folder; only the file-name part of sRenameTo is
		/// used. Example: renaming C:\Vault\A\x.sldprt to D:\Other\y.sldprt gives
		/// C:\Vault\A\y.sldprt. The file must exist both on disk and in the vault.
		/// </summary>
		public bool RenameFile(string sRenameFromFilename, string sRenameTo)
		{
			try
			{
				if (!System.IO.File.Exists(sRenameFromFilename))
				{
					return false;
				}

				IEdmFolder5 fromParent = null;
				IEdmFile5 fromFile = Vault.GetFileFromPath(sRenameFromFilename, out fromParent);
				
				if (fromParent == null || fromFile == null)
				{
					return false;
				}

				if (fromFile == null)
				{
					return false;	// No file!
				}
				fromFile.Rename(0, System.IO.Path.GetFileName(sRenameTo), true);
			}
			catch (Exception ex)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Fills the root-folder pair from the logged-in vault. Each failure sets its own
		/// ErrorEnums code and returns false. An empty local path also drops the folder object, so
		/// that case never leaves only half the pair set. iCommonConstruction calls this after
		/// login, and its final IsValid check is what acts on a false result.
		/// </summary>
		virtual protected bool iInitRootFolderPath()
		{
			m_sRootFolder = String.Empty;
			m_pRootFolder = null;
			
			if (m_pVault == null)
			{
				m_enumInvalidError = ErrorEnums.eErrPDMWEUnableToInitNoConnection;
				return false;
			}
			
			try
			{
				m_pRootFolder = m_pVault.RootFolder;
				if (m_pRootFolder == null)
				{
					m_enumInvalidError = ErrorEnums.eErrPDMWEUnableToInitNoRootFolder;
					return false;
				}

				m_sRootFolder = m_pRootFolder.LocalPath;
				if (String.IsNullOrEmpty(m_sRootFolder))
				{
					m_pRootFolder = null;
					m_enumInvalidError = ErrorEnums.eErrPDMWEUnableToInitRootFolderEmpty;
					return false;
				}
				
				return true;
			}
			catch (Exception ex)
			{
				m_enumInvalidError = ErrorEnums.eErrPDMWEFailedGetRootFolder;
			}
			return false;
		}

		/// <summary>
		/// Returns 1 and sets m_sVaultName when GetVaultNameFromPath names a vault for the folder.
		/// Returns 0 when it gives an empty name or throws the key-not-found code. Returns -1, with
		/// an error code set, when there is no vault object or any other exception occurs.
		/// Marshal.GetHRForException supplies the HRESULT, so the test works on the code the COM
		/// exception carries rather than on its type.
		/// </summary>
		virtual protected int iInitToolboxVaultName(string sToolboxPath)
		{
			m_sVaultName = String.Empty;
			
			if (m_pVault == null)
			{
				m_enumInvalidError = ErrorEnums.eErrPDMWEUnableToInitNoConnectionName;
				return -1;
			}
			
			string sVaultName;
			try
			{
				sVaultName = m_pVault.GetVaultNameFromPath(sToolboxPath);

				if (sVaultName.Length > 0)
				{
					m_sVaultName = sVaultName;					
				}
				
				return (String.IsNullOrEmpty(m_sVaultName)) ? 0 : 1;
			}
			catch (System.Exception ex)
			{
				int err = Marshal.GetHRForException(ex);
				if (err == unchecked((int)0x8004022B)) // E_EDM_KEY_NOT_FOUND
				{
					// Thrown if no vault is found.
					return 0;
				}

				m_enumInvalidError = ErrorEnums.eErrPDMWEFailedGetVaultName;
			}
			return -1;
		}
				
		/// <summary>
		/// Logs into m_sVaultName with LoginAuto, then reads the user ID through IEdmVault11. It
		/// needs the vault object and a name, so it must follow iInitToolboxVaultName. The flag is
		/// cleared first, so a failed attempt cannot leave an earlier login marked as successful.
		/// </summary>
		virtual protected bool iLoginToToolboxVault()
		{
			m_bSuccessLogin = false;
			if (m_pVault == null || String.IsNullOrEmpty(m_sVaultName))
			{
				m_enumInvalidError = ErrorEnums.eErrPDMWEFailLoginNoConnection;
				return false;
			}

			try
			{
				m_pVault.LoginAuto(m_sVaultName, 0);
				m_bSuccessLogin = true;

				// Get current login id
				IEdmVault11 vault11 = (IEdmVault11)m_pVault;
				if (vault11 != null)
				{
					m_nUserID = vault11.GetLoggedInWindowsUserID(m_sVaultName);
				}
			}
			catch (Exception ex)
			{
				m_enumInvalidError = ErrorEnums.eErrPDMWEFailedLogin;
				return false;
			}
			return m_bSuccessLogin;
		}



		public bool GetLatestFolder(string sFolderName, Int64 parentWnd, long nGetOptions, ref ErrorEnums enumError)
		{
			// Gets the latest versions of a whole vault folder with one batch get. A selection
			// item with document ID 0 and the folder's ID as project ID selects the folder rather
			// than a file. nGetOptions is handed to CreateTree, and GetFiles then does the
			// transfer. The folder must already be a vault folder; failures set a GetLatestFolder
			// error code.
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFolderNoVault;
				return false;
			}
			try
			{
				// Get file
				IEdmFolder5 pFolder = GetVaultFolder(sFolderName);
				if (pFolder == null)
				{
					enumError = ErrorEnums.eErrPDMWEGetLatestFolderNoFind;
					return false;
				}

				// Setup Batch get for file
				EdmSelItem[] poEdmSelItem = new EdmSelItem[1];
				poEdmSelItem[0].mlDocID = 0;
				poEdmSelItem[0].mlProjID = pFolder.ID;

				// Batch setup
				IEdmBatchGet pEdmBatchGet = (IEdmBatchGet)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchGet);
				if (pEdmBatchGet == null)
				{
					enumError = ErrorEnums.eErrPDMWEGetLatestFolderNoBatch;
					return false;
				}
				pEdmBatchGet.AddSelection((EdmVault5)m_pVault, ref poEdmSelItem);

				// nGetOptions is cast to int, so only its low 32 bits reach CreateTree.
				long lTreeFlags = 0;
				pEdmBatchGet.CreateTree((int)lTreeFlags, (int)nGetOptions);
				pEdmBatchGet.GetFiles((int)lTreeFlags, null);

				return true;
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFolderFailed;
			}
			return false;
		}



		public bool GetLatestFile(string sFileName, ref bool bGotNewFile, ref ErrorEnums enumError)
		{
			// Gets the latest version of one file with options 0, and reports in bGotNewFile
			// whether the batch's file list held any entries afterwards. CleanUpPathForPDMWE
			// normalises the path before the lookup, so forward slashes are accepted. bGotNewFile
			// is cleared first, so it is false after any failure.
			bGotNewFile = false;
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFileNoVault;
				return false;
			}
			try
			{
				// Get file
				IEdmFolder5 pFolder;
				string sCleanFilename = CleanUpPathForPDMWE(sFileName);

				IEdmFile5 pFile = m_pVault.GetFileFromPath(sCleanFilename, out pFolder);
				if (pFile == null || pFolder == null)
				{
					enumError = ErrorEnums.eErrPDMWEGetLatestFileNoFind;
					return false;
				}

				// Setup Batch get for file
				EdmSelItem[] poEdmSelItem = new EdmSelItem[1];

				poEdmSelItem[0].mlDocID = pFile.ID;
				poEdmSelItem[0].mlProjID = pFolder.ID;

				// Batch setup
				IEdmBatchGet pEdmBatchGet = (IEdmBatchGet)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchGet);
				if (pEdmBatchGet == null)
				{
					enumError = ErrorEnums.eErrPDMWEGetLatestFileNoBatch;
					return false;
				}

				pEdmBatchGet.AddSelection((EdmVault5)m_pVault, ref poEdmSelItem);

				long lTreeFlags = 0;
				pEdmBatchGet.CreateTree((int)lTreeFlags, 0);
				pEdmBatchGet.GetFiles((int)lTreeFlags, null);

				// GetFileList(1) is read after GetFiles; a null list leaves bGotNewFile false
				// while the call still succeeds.
				IEdmSelectionList5 pFilesList = pEdmBatchGet.GetFileList(1);
				if (pFilesList != null)
				{
					bGotNewFile = (pFilesList.Count > 0);
				}
				return true;
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFileFailed;
			}
			return false;
		}


		// Assumes Get latest mode is already set
		public bool GetLatestFile(string sFileName, Int64 parentWnd, long nGetOptions, ref ErrorEnums enumError)
		{
			// Does the same lookup and batch get as the other GetLatestFile, with nGetOptions
			// passed through. When the options include the value 2, the file is looked up again
			// afterwards and must now be locked. If it is not, the call returns false without
			// setting enumError, so a caller that started from eOk still sees eOk.
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFileNoVault;
				return false;
			}
			try
			{
				// Get file
				IEdmFolder5 pFolder;
				string sCleanFilename = CleanUpPathForPDMWE(sFileName);
				IEdmFile5 pFile = m_pVault.GetFileFromPath(sCleanFilename, out pFolder);
				if (pFile == null || pFolder == null)
				{
					enumError = ErrorEnums.eErrPDMWEGetLatestFileNoFind;
					return false;
				}

				// Setup Batch get for file
				EdmSelItem[] poEdmSelItem = new EdmSelItem[1];
				poEdmSelItem[0].mlDocID = pFile.ID;
				poEdmSelItem[0].mlProjID = pFolder.ID;

				// Batch setup
				IEdmBatchGet pEdmBatchGet = (IEdmBatchGet)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchGet);
				if (pEdmBatchGet == null)
				{
					enumError = ErrorEnums.eErrPDMWEGetLatestFileNoBatch;
					return false;
				}
				pEdmBatchGet.AddSelection((EdmVault5)m_pVault, ref poEdmSelItem);

				long lTreeFlags = 0;
				pEdmBatchGet.CreateTree((int)lTreeFlags, (int)nGetOptions);
				pEdmBatchGet.GetFiles((int)lTreeFlags, null);

				// The file was requested checked out: make sure it is locked now
				if ((nGetOptions & 2L) != 0)
				{
					// The file is fetched again so that IsLocked is read from an object obtained
					// after the get.
					pFile = m_pVault.GetFileFromPath(sCleanFilename, out pFolder);
					if (pFile == null || pFile.IsLocked == false)
					{
						return false;
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFileFailed;
			}
			return false;
		}

		/// <summary>
		/// Returns false when the object is not valid. The lookup itself is not guarded, so an
		/// exception from GetFileFromPath reaches the caller. The path is used as given, without
		/// CleanUpPathForPDMWE.
		/// </summary>
		public bool IsFileInVault(string sFilename)
		{
			IEdmFolder5 pParentFolder;
			return (IsValid() && (m_pVault.GetFileFromPath(sFilename, out pParentFolder) != null));
		}

		/// <summary>
		/// Ends the caller's checkout of a vault file; a file that is not locked returns true with
		/// nothing done. With bSaveChanges, the file is checked in through a batch unlock when
		/// bCallback is set, reporting to workerThread if one is given; otherwise UnlockFile checks
		/// it in with the fixed comment. Without bSaveChanges, UndoLockFile releases the lock. A
		/// missing batch utility returns false without setting enumError.
		/// </summary>
		public bool CheckInFile(string sFileName, bool bSaveChanges, Int64 parentWnd, bool bCallback, BackgroundWorker workerThread, ref ErrorEnums enumError)
		{
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWECheckInNoVault;
				return false;
			}
			try
			{
				IEdmFolder5 pFolder;
				IEdmFile5 pFile = m_pVault.GetFileFromPath(sFileName, out pFolder);
				if (pFile == null || pFolder == null)
				{
					enumError = ErrorEnums.eErrPDMWECheckInFileNoFind;
					return false;
				}

				if (!pFile.IsLocked)
				{
					return true;
				}

				string sComment = "Toolbox internal check in";

				if (bSaveChanges)
				{
					if (bCallback == true)
					{
						// Setup Batch unlock for file
						EdmSelItem[] poEdmSelItem = new EdmSelItem[1];

						poEdmSelItem[0].mlDocID = pFile.ID;
						poEdmSelItem[0].mlProjID = pFolder.ID;

						IEdmBatchUnlock pEdmBatchUnlock = (IEdmBatchUnlock)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchUnlock);
						if (pEdmBatchUnlock == null)
						{
							return false;
						}

						pEdmBatchUnlock.AddSelection((EdmVault5)m_pVault, ref poEdmSelItem);

						long lTreeFlags = 0;
						EdmUnlockCallback callback = null;
						if (workerThread != null)
							callback = new EdmUnlockCallback(workerThread);

						// CreateTree builds the unlock tree and UnlockFiles commits it. Both get
						// the same callback, which is null when no worker thread is given.
						pEdmBatchUnlock.CreateTree((int)lTreeFlags, 1, callback);
						pEdmBatchUnlock.UnlockFiles((int)lTreeFlags, callback);
					}
					else 
					{
						// Callback may be stalling the unlock if called from a different thread
						// Had problems when changing the sldprt.
						pFile.UnlockFile(0, sComment, 4, null);
					}
				}
				else
				{
					pFile.UndoLockFile(0, false);
				}
				return true;
			}
			catch (Exception ex) 
			{
				enumError = ErrorEnums.eErrPDMWECheckInFileFailed;
			}
			return false;
		}

		/// <summary>
		/// Deletes a vault file through its parent folder with the force flag set. It reports
		/// through the check-in error codes, so eErrPDMWECheckInNoVault and the related codes also
		/// stand for delete failures.
		/// </summary>
		public bool DeleteFile(string sFileName, ref ErrorEnums enumError)
		{
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWECheckInNoVault;
				return false;
			}
			try
			{
				IEdmFolder5 pFolder;
				IEdmFile5 pFile = m_pVault.GetFileFromPath(sFileName, out pFolder);
				if (pFile == null || pFolder == null)
				{
					enumError = ErrorEnums.eErrPDMWECheckInFileNoFind;
					return false;
				}

				pFolder.DeleteFile(0, // Window handle
								pFile.ID, // File ID
								true); // Force flag
				return true;
			}
			catch (Exception ex) 
			{
				enumError = ErrorEnums.eErrPDMWECheckInFileFailed;
			}
			return false;
		}

		// This returns information about the input file
		public bool GetFileStatus(string sFileName, Int64 parentWnd, ref bool bExists, ref bool bIsLocked, ref ErrorEnums enumError)
		{
			// nInUseByUserID is a throwaway local, so this form reports only existence and lock
			// state.
			int nInUseByUserID = 0;
			return GetFileStatus(sFileName, parentWnd, ref bExists, ref bIsLocked, ref nInUseByUserID, ref enumError);
		}


		/// <summary>
		/// The outputs are cleared before any test, so a missing file or an invalid object gives
		/// false, false and 0. nInUseByUserID comes from LockedByUserID and can be compared with
		/// UserID.
		/// </summary>
		public bool GetFileStatus(string sFileName, Int64 parentWnd, ref bool bExists, ref bool bIsLocked, ref int nInUseByUserID, ref ErrorEnums enumError)
		{
			bExists = false;
			bIsLocked = false;
			nInUseByUserID = 0;
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEFileStatusNoVault;
				return false;
			}
			try
			{
				// Get file
				IEdmFolder5 pFolder;
				IEdmFile5 pFile = m_pVault.GetFileFromPath(sFileName, out pFolder);
				if (pFile == null || pFolder == null)
				{
					enumError = ErrorEnums.eErrPDMWEFileStatusFileNoFind;
					return false;
				}

				bExists = true;
				bIsLocked = pFile.IsLocked;
				nInUseByUserID = pFile.LockedByUserID;
				return true;
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEFileStatusFailed;
			}
			return false;
		}

		/// <summary>
		/// Without creation this is the plain lookup. With it, a missing folder whose path starts
		/// with the root folder path (compared case-insensitively) is created through
		/// CreateFolderPath with the remainder of the path. Example: for root C:\Vault and
		/// C:\Vault\Lib\Bolts, \Lib\Bolts is passed. Paths outside the root give null.
		/// </summary>
		public IEdmFolder5 GetVaultFolder(string sFolder, bool bCreateIfNotFound)
		{
			if (!bCreateIfNotFound)
			{
				return GetVaultFolder(sFolder);
			}

			IEdmFolder5 pFolder = GetVaultFolder(sFolder);
			if (pFolder == null && sFolder.StartsWith(m_sRootFolder, StringComparison.InvariantCultureIgnoreCase))
			{
				// Create
				string sRelPath = sFolder.Substring(m_sRootFolder.Length);
				pFolder = m_pRootFolder.CreateFolderPath(sRelPath, 0);
			}
			return pFolder;
		}

		/// <summary>
		/// IsValid is checked before the create path, so the root-folder fields are set when
		/// GetVaultFolder(sFolder, true) uses them. Returns true once the vault folder exists,
		/// whether it was found or created.
		/// </summary>
		public bool CreateFolder(string sFolder)
		{
			if (!IsValid())
			{
				return false;
			}

			IEdmFolder5 pFolder = GetVaultFolder(sFolder, true);
			return(pFolder != null);
		}

		/// <summary>
		/// Returns null for an invalid object, a path that is not a vault folder, or any exception
		/// from the lookup, so callers only need a null test.
		/// </summary>
		public IEdmFolder5 GetVaultFolder(string sFolder)
		{
			if (!IsValid())
			{
				return null;
			}

			IEdmFolder5 pFolder = null;
			try
			{
				pFolder = m_pVault.GetFolderFromPath(sFolder);
			}
			catch (System.Exception ex)
			{
			}
			return pFolder;
		}

		/// <summary>
		/// Reads the read, lock and add rights of a vault file without touching the cached flags.
		/// The outputs are written only when the file is found; otherwise they keep the caller's
		/// values. IsValid is not checked and nothing is caught, so the vault object must already
		/// exist.
		/// </summary>
		public void GetFileRights(string sFilename, ref bool bFileHasReadRight, ref bool bFileHasLockRight, ref bool bFileHasAddRight)
		{
			IEdmFolder5 vaultFileFolder;
			IEdmFile5 vaultFile = m_pVault.GetFileFromPath(sFilename, out vaultFileFolder);
			if (vaultFile != null && vaultFileFolder != null)
			{
				bFileHasReadRight = vaultFileFolder.HasRightsEx((int)EdmRight.EdmRight_Read, vaultFile.ID);
				bFileHasLockRight = vaultFileFolder.HasRightsEx((int)EdmRight.EdmRight_Lock, vaultFile.ID);
				bFileHasAddRight = vaultFileFolder.HasRightsEx((int)EdmRight.EdmRight_Add, vaultFile.ID);
			}
		}

		/// <summary>
		/// Caches the rights for a path: folder rights are asked with file ID 0, and file rights
		/// with the file's ID when the file is already in the vault. All eight flags are reset
		/// first, so a path outside the vault, an invalid object or an exception part-way leaves
		/// false in every flag not yet set. Example: a database path whose folder is in the vault
		/// but whose file is not gives folder flags from the vault and all four file flags false.
		/// </summary>
		public void SetupFolderAndFileRights(string sPathAndFilename)
		{
			m_bFileHasReadRight = m_bFileHasLockRight = m_bFileHasAddRight = m_bFileHasGetLatestRight = false;
			m_bFolderHasReadRight = m_bFolderHasLockRight = m_bFolderHasAddRight = m_bFolderHasGetLatestRight = false;
			// Get file rights if file exists

			sPathAndFilename = StringUtil.RemoveSequentialSlashes(sPathAndFilename);
			if (!IsValid() || String.IsNullOrEmpty(sPathAndFilename))
			{
				return;
			}
			try
			{
				string sDirectory = "";
				string sFilename = "";
				string sExtension = "";

				StringUtil.SplitPath(sPathAndFilename, out sDirectory, out sFilename, out sExtension);
				IEdmFolder5 vaultFolder = m_pVault.GetFolderFromPath(sDirectory);
				if (vaultFolder == null)
				{
					return;
				}
				m_bFolderHasGetLatestRight = vaultFolder.HasRightsEx(131072, 0); // Get latest right
				m_bFolderHasReadRight = vaultFolder.HasRightsEx((int)EdmRight.EdmRight_Read, 0);
				m_bFolderHasLockRight = vaultFolder.HasRightsEx((int)EdmRight.EdmRight_Lock, 0);
				m_bFolderHasAddRight = vaultFolder.HasRightsEx((int)EdmRight.EdmRight_Add, 0);

				IEdmFolder5 vaultFileFolder;
				IEdmFile5 vaultFile = m_pVault.GetFileFromPath(sPathAndFilename, out vaultFileFolder);
				if (vaultFile != null && vaultFileFolder != null)
				{
					// The file's get-latest flag is copied from the folder, not asked for the file
					// itself.
					m_bFileHasGetLatestRight = m_bFolderHasGetLatestRight;
					m_bFileHasReadRight = vaultFileFolder.HasRightsEx((int)EdmRight.EdmRight_Read, vaultFile.ID);
					m_bFileHasLockRight = vaultFileFolder.HasRightsEx((int)EdmRight.EdmRight_Lock, vaultFile.ID);
					m_bFileHasAddRight = vaultFileFolder.HasRightsEx((int)EdmRight.EdmRight_Add, vaultFile.ID);
				}
			}
			catch (Exception ex)
			{
			}
		}

		// Adds a specific file as master with Toolbox vault path
		public bool AddRelativeFolderAndFile(ref IEdmFolder5 pRootFolder, string sMasterPartPathAndFile, string sCopyPartRelativeVaultPath, string sCopyPartName, ref string sCopiedPartPathAndName, ref ErrorEnums enumError)
		{
			// Adds a copy of a master part into a folder given relative to pRootFolder, creating
			// that folder path when the lookup does not find it. Example: with pRootFolder at
			// C:\Vault and relative path Toolbox\Copied, the folder is C:\Vault\Toolbox\Copied.
			// The new file is fetched by the ID that AddFile returns, its local path is written to
			// sCopiedPartPathAndName, and it is checked in if it comes back locked. Exceptions
			// give false without setting enumError.
			if (!IsValid() || pRootFolder == null)
			{
				enumError = ErrorEnums.eErrPDMWEAddFolderFileNoVault;
				return false;
			}
			try
			{
				string sFullPath = pRootFolder.LocalPath + "\\" + sCopyPartRelativeVaultPath;
				IEdmFolder5 pFolder = null;
				try
				{
					pFolder = m_pVault.GetFolderFromPath(sFullPath);
				}
				catch (System.Exception ex)
				{
				}


				if (pFolder == null)
				{
					pFolder = pRootFolder.CreateFolderPath(sCopyPartRelativeVaultPath, 0);
					if (pFolder == null)
					{
						return false;
					}
				}

				int nFileID = pFolder.AddFile(0, sMasterPartPathAndFile, sCopyPartName, 0); 
				IEdmFile5 pFile = null;
				pFile = (IEdmFile5)m_pVault.GetObject(EdmObjectType.EdmObject_File, nFileID);

				sCopiedPartPathAndName = pFile.GetLocalPath(pFolder.ID);
				if (pFile.IsLocked)
				{
					string sComment = "Toolbox initial copy standard check in";
					pFile.UnlockFile(0, sComment, 4, null);
				}

				// Returns true only when the vault reported a non-empty local path for the new
				// file.
				return (sCopiedPartPathAndName.Length > 0);
			}
			catch (System.Exception ex2)
			{
			}
			return false;
		}

		public bool AddFileListFromVault(ref SortedList pdmList, ref ErrorEnums enumError)
		{
			// Copies vault files to new paths in one batch, then checks the results in. pdmList
			// maps each source vault path (key) to its destination full path (value). An empty
			// list returns true before the IsValid check. Steps: a batch listing turns the keys
			// into file and folder IDs, a batch add places each file at its destination, CommitAdd
			// returns the added files, and a batch unlock checks them all in.
			int nNumberOfFiles = pdmList.Count;
			if (nNumberOfFiles <= 0)
			{
				return true;
			}
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListNoVault;
				return false;
			}
			try
			{
				// Get list of files and folders for the batch listing
				IEdmBatchListing batchListCreator = (IEdmBatchListing)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchListing);
				System.DateTime ts = default(System.DateTime);
				for (int i = 0; i < nNumberOfFiles; i++)
				{
					// Each key is added with its list index i as the parameter, so a listing
					// result can be matched back to its pdmList entry through mlParam, whatever
					// order the results come in.
					batchListCreator.AddFile((string)pdmList.GetKey(i), ts, i, 0);
				}
				
				// Create list w/ cols!
				EdmListCol[] cols = new EdmListCol[1];
				// The one-element arrays are placeholders passed by ref; the loops below take
				// their count from each array as it stands after the call.
				batchListCreator.CreateList("", ref cols);
				EdmListFile[] files = new EdmListFile[1];
				batchListCreator.GetFiles(ref files);

				Array workFileList = files;

				IEdmBatchAdd batchCheckIn = (IEdmBatchAdd)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchAdd);
				if (batchCheckIn == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}

				string sExt = "";
				string sFilename = "";
				string sFolderPath = "";
				int nCount = workFileList.Length; 
				EdmListFile edmFile = new EdmListFile();
				for (int i = 0; i < nCount; i++)
				{
					edmFile = (EdmListFile)workFileList.GetValue(i);
					// Example: a result with mlParam 2 takes pdmList's third value, splits it into
					// folder, name and extension, and passes the folder and name plus extension as
					// the destination.
					StringUtil.SplitPath((string)pdmList.GetByIndex(edmFile.mlParam), out sFolderPath, out sFilename, out sExt);
					batchCheckIn.AddFileFromVaultToPath(edmFile.mlFileID, edmFile.mlFolderID, sFolderPath, 0, sFilename + sExt, 0);
				}

				// Commit batch add
				EdmFileInfo[] batchResults = new EdmFileInfo[1];
				// CommitAdd fills batchResults, which becomes the selection for the check-in; a
				// file missing from the results is not checked in.
				batchCheckIn.CommitAdd(0, ref batchResults, 0 /* long */, null);

				// Batch Check in
				IEdmBatchUnlock batchUnlockCreator = (IEdmBatchUnlock)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchUnlock);
				if (batchUnlockCreator == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}
				
				Array batchResultList = batchResults;
			
				int nBatchResultCount = batchResultList.Length;
				EdmSelItem[] poBatchResult = new EdmSelItem[nBatchResultCount];
				EdmFileInfo tagBatchResult = new EdmFileInfo();
				for (int i = 0; i < nBatchResultCount; i++)
				{
					tagBatchResult = (EdmFileInfo)batchResultList.GetValue(i);
					poBatchResult[i].mlDocID = tagBatchResult.mlFileID;
					poBatchResult[i].mlProjID = tagBatchResult.mlFolderID;
				}
				batchUnlockCreator.AddSelection((EdmVault5)m_pVault, ref poBatchResult);
						
				// Commit 
				batchUnlockCreator.CreateTree(0, 385, null);
				batchUnlockCreator.UnlockFiles(0, null);
				return true;		
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListFailed;
			}
			return false;
		}

		public bool AddFileListFromPath(ref SortedList pdmList, ref ErrorEnums enumError)
		{
			// Does the same batch add and check-in as AddFileListFromVault, but the keys are local
			// file paths added with AddFileFromPathToPath, so no listing step is needed.
			// SortedList orders its entries by key, and GetKey(i) and GetByIndex(i) always refer
			// to the same entry.
			int nNumberOfFiles = pdmList.Count;
			if (nNumberOfFiles <= 0)
			{
				return true;
			}
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListNoVault;
				return false;
			}
			try
			{
				IEdmBatchAdd batchCheckIn = (IEdmBatchAdd)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchAdd);
				if (batchCheckIn == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}

				string sExt = "";
				string sFilename = "";
				string sFolderPath = "";
				for (int i = 0; i < nNumberOfFiles; i++)
				{
					StringUtil.SplitPath((string)pdmList.GetByIndex(i), out sFolderPath, out sFilename, out sExt);
					batchCheckIn.AddFileFromPathToPath((string)pdmList.GetKey(i), 
						sFolderPath, 0/*EdmAddFileFlags*/, 
						sFilename + sExt , 0);
				}

				// Commit batch add
				EdmFileInfo[] batchResults = new EdmFileInfo[1];
				batchCheckIn.CommitAdd(0, ref batchResults, 0 /* long */, null);

				// Batch Check in
				IEdmBatchUnlock batchUnlockCreator = (IEdmBatchUnlock)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchUnlock);
				if (batchUnlockCreator == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}
				
				Array batchResultList = batchResults;
			
				int nBatchResultCount = batchResultList.Length;
				EdmSelItem[] poBatchResult = new EdmSelItem[nBatchResultCount];
				EdmFileInfo tagBatchResult = new EdmFileInfo();
				for (int i = 0; i < nBatchResultCount; i++)
				{
					tagBatchResult = (EdmFileInfo)batchResultList.GetValue(i);
					poBatchResult[i].mlDocID = tagBatchResult.mlFileID;
					poBatchResult[i].mlProjID = tagBatchResult.mlFolderID;
				}
				batchUnlockCreator.AddSelection((EdmVault5)m_pVault, ref poBatchResult);
						
				// Commit 
				batchUnlockCreator.CreateTree(0, 385, null);
				batchUnlockCreator.UnlockFiles(0, null);
				return true;		
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListFailed;
			}
			return false;
		}

		public bool GetLatestFileList(ref List<string> fileList, Int64 parentWnd, long nGetOptions, ref ErrorEnums enumError)
		{
			// Turns the paths into IDs with a batch listing, then gets them all in one batch get
			// with nGetOptions. An empty list returns true before the IsValid check. Failures
			// reuse the AddFileList error codes, except an invalid object, which reports
			// eErrPDMWEGetLatestFileNoVault.
			int nNumberOfFiles = fileList.Count;
			if (nNumberOfFiles <= 0)
			{
				return true;
			}
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFileNoVault;
				return false;
			}
			try
			{
				// Get list of files and folders for the batch listing
				IEdmBatchListing batchListCreator = (IEdmBatchListing)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchListing);
				System.DateTime ts = default(System.DateTime);
				for (int i = 0; i < nNumberOfFiles; i++)
				{
					batchListCreator.AddFile(fileList[i], ts, i, 0);
				}
				
				// Create list w/ cols!
				EdmListCol[] cols = new EdmListCol[1];
				batchListCreator.CreateList("", ref cols);
				EdmListFile[] files = new EdmListFile[1];
				batchListCreator.GetFiles(ref files);

				Array workFileList = files;

				IEdmBatchGet batchGet = (IEdmBatchGet)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchGet);
				if (batchGet == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}

				int nCount = workFileList.Length;
				EdmListFile edmFile = new EdmListFile();
				// One selection item is made per listing result, not per input path.
				EdmSelItem[] poEdmSelItem = new EdmSelItem[nCount];
				for (int i = 0; i < nCount; i++)
				{
					edmFile = (EdmListFile)workFileList.GetValue(i);
					poEdmSelItem[i].mlDocID = edmFile.mlFileID;
					poEdmSelItem[i].mlProjID = edmFile.mlFolderID;
				}

				batchGet.AddSelection((EdmVault5)m_pVault, ref poEdmSelItem);
				long lTreeFlags = 0;
				batchGet.CreateTree((int)lTreeFlags, (int)nGetOptions);
				batchGet.GetFiles((int)lTreeFlags, null);

				return true;		
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListFailed;
			}
			return false;
		}

		public bool CheckOutFileList(ref List<string> fileList, ref ErrorEnums enumError)
		{
			// Uses the same listing and batch get as GetLatestFileList, with the get option fixed
			// to the check-out value passed to CreateTree below. The loop counter is a long cast
			// back to int for indexing; since the count comes from List.Count, it stays within
			// int.
			int nNumberOfFiles = fileList.Count;
			if (nNumberOfFiles <= 0)
			{
				return true;
			}
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEGetLatestFileNoVault;
				return false;
			}
			try
			{
				// Get list of files and folders for the batch listing
				IEdmBatchListing batchListCreator = (IEdmBatchListing)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchListing);
				System.DateTime ts = default(System.DateTime);
				for (long i = 0; i < nNumberOfFiles; i++)
				{
					batchListCreator.AddFile(fileList[(int)i], ts, (int)i, 0);
				}
				
				// Create list w/ cols!
				EdmListCol[] cols = new EdmListCol[1];
				batchListCreator.CreateList("", ref cols);
				EdmListFile[] files = new EdmListFile[1];
				batchListCreator.GetFiles(ref files);

				Array workFileList = files;

				IEdmBatchGet batchGet = (IEdmBatchGet)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchGet);
				if (batchGet == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}

				int nCount = workFileList.Length;
				EdmListFile edmFile = new EdmListFile();
				EdmSelItem[] poEdmSelItem = new EdmSelItem[nCount];
				for (int i = 0; i < nCount; i++)
				{
					edmFile = (EdmListFile)workFileList.GetValue(i);
					poEdmSelItem[i].mlDocID = edmFile.mlFileID;
					poEdmSelItem[i].mlProjID = edmFile.mlFolderID;
				}

				batchGet.AddSelection((EdmVault5)m_pVault, ref poEdmSelItem);

				long lTreeFlags = 0;
				batchGet.CreateTree((int)lTreeFlags, 2); // Check out
				batchGet.GetFiles((int)lTreeFlags, null);
				return true;		
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListFailed;
			}
			return false;
		}

		public bool CheckInFileList(ref List<string> fileList, ref ErrorEnums enumError, BackgroundWorker workerThread)
		{
			// Checks in a list of vault files in one batch unlock, after turning them into IDs
			// with a batch listing. workerThread, when given, is wrapped in an EdmUnlockCallback
			// and passed to both CreateTree and UnlockFiles; with null, the unlock runs without a
			// callback. An empty list returns true before the IsValid check.
			int nNumberOfFiles = fileList.Count;
			if (nNumberOfFiles <= 0)
			{
				return true;
			}
			if (!IsValid())
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListNoVault;
				return false;
			}
			try
			{
				// Get list of files and folders for the batch listing
				IEdmBatchListing batchListCreator = (IEdmBatchListing)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchListing);
				System.DateTime ts = default(System.DateTime);
				for (int i = 0; i < nNumberOfFiles; i++)
				{
					batchListCreator.AddFile(fileList[i], ts, i, 0);
				}
				
				// Create list w/ cols!
				EdmListCol[] cols = new EdmListCol[1];
				batchListCreator.CreateList("", ref cols);
				EdmListFile[] files = new EdmListFile[1];
				batchListCreator.GetFiles(ref files);

				Array workFileList = files;

				IEdmBatchUnlock batchUnlockCreator = (IEdmBatchUnlock)m_pVault.CreateUtility(EdmUtility.EdmUtil_BatchUnlock);
				if (batchUnlockCreator == null)
				{
					enumError = ErrorEnums.eErrPDMWEAddFileListNoBatch;
					return false;
				}
				
				int nCount = workFileList.Length;
				EdmSelItem[] poBatchResult = new EdmSelItem[nCount];
				EdmListFile edmFile = new EdmListFile();
				for (int i = 0; i < nCount; i++)
				{
					edmFile = (EdmListFile)workFileList.GetValue(i);
					poBatchResult[i].mlDocID = edmFile.mlFileID;
					poBatchResult[i].mlProjID = edmFile.mlFolderID;
				}
				batchUnlockCreator.AddSelection((EdmVault5)m_pVault, ref poBatchResult);
						
				// Commit 
				long lTreeFlags = 0;
				EdmUnlockCallback callback = null;
				if (workerThread != null)
					callback = new EdmUnlockCallback(workerThread);

				batchUnlockCreator.CreateTree((int)lTreeFlags, 1, callback);
				batchUnlockCreator.UnlockFiles((int)lTreeFlags, callback);
				return true;		
			}
			catch (Exception ex)
			{
				enumError = ErrorEnums.eErrPDMWEAddFileListFailed;
			}
			return false;
		}

		// The forms of the calls that report a failure as text (the error code's name).
		public bool GetLatestFile(string sFileName, Int64 parentWnd, long nGetOptions, ref string sErrorMsg)
		{
			// Example: a file the vault cannot find sets eErrPDMWEGetLatestFileNoFind, and
			// sErrorMsg becomes that name as text. On success, sErrorMsg is left as the caller
			// passed it.
			ErrorEnums enumError = ErrorEnums.eOk;
			return iReport(GetLatestFile(sFileName, parentWnd, nGetOptions, ref enumError), enumError, ref sErrorMsg);
		}

		/// <summary>
		/// enumError starts at eOk, so a false return that sets no code, such as a missing batch
		/// utility, reports the text eOk.
		/// </summary>
		public bool CheckInFile(string sFileName, bool bSaveChanges, Int64 parentWnd, bool bCallback, BackgroundWorker workerThread, ref string sErrorMsg)
		{
			ErrorEnums enumError = ErrorEnums.eOk;
			return iReport(CheckInFile(sFileName, bSaveChanges, parentWnd, bCallback, workerThread, ref enumError), enumError, ref sErrorMsg);
		}

		/// <summary>
		/// Reports the names of the check-in codes, since DeleteFile uses them.
		/// </summary>
		public bool DeleteFile(string sFileName, ref string sErrorMsg)
		{
			ErrorEnums enumError = ErrorEnums.eOk;
			return iReport(DeleteFile(sFileName, ref enumError), enumError, ref sErrorMsg);
		}

		/// <summary>
		/// Passes no worker thread, so the batch unlock runs without a callback.
		/// </summary>
		public bool CheckInFileList(ref List<string> fileList, ref string sErrorMsg)
		{
			ErrorEnums enumError = ErrorEnums.eOk;
			return iReport(CheckInFileList(ref fileList, ref enumError, null), enumError, ref sErrorMsg);
		}

		/// <summary>
		/// Only a false result writes sErrorMsg, using the enum member's name from ToString.
		/// </summary>
		static bool iReport(bool bResult, ErrorEnums enumError, ref string sErrorMsg)
		{
			if (!bResult)
				sErrorMsg = enumError.ToString();
			return bResult;
		}

		/// <summary>
		/// Within this class, only the constructor and the init helpers write this code; the setter
		/// lets callers reset or override it.
		/// </summary>
		public ErrorEnums EnumInValidError
		{
			get { return m_enumInvalidError; }
			set { m_enumInvalidError = value;}
		}

		/// <summary>
		/// The rights properties reflect the path passed at construction until
		/// SetupFolderAndFileRights runs again.
		/// </summary>
		public bool FileHasReadRight
		{
			get { return m_bFileHasReadRight; }
		}

		public bool FileHasLockRight
		{
			get { return m_bFileHasLockRight; }
		}

		public bool FileHasAddRight
		{
			get { return m_bFileHasAddRight; }
		}

		public bool FileHasGetLatestRight
		{
			get { return m_bFileHasGetLatestRight; }
		}

		public bool FolderHasReadRight
		{
			get { return m_bFolderHasReadRight; }
		}

		public bool FolderHasLockRight
		{
			get { return m_bFolderHasLockRight; }
		}

		public bool FolderHasAddRight
		{
			get { return m_bFolderHasAddRight; }
		}

		public bool FolderHasGetLatestRight
		{
			get { return m_bFolderHasGetLatestRight; }
		}


		/// <summary>
		/// The setter swaps the vault object without touching the root folder, vault name or login
		/// flag, so IsValid then judges the new object against state read through the old one.
		/// </summary>
		public IEdmVault7 Vault
		{
			get { return m_pVault; }
			set { m_pVault = value; }
		}

		/// <summary>
		/// Directory derived from the database path at construction and used for the vault-name
		/// lookup; setting it later does not repeat the lookup.
		/// </summary>
		public string FilePath
		{
			get { return m_sFilePath; }
			set { m_sFilePath = value; }
		}

		// PDMWE uses '\' while swx (not edmlib)may use '/'
		static public string CleanUpPathForPDMWE(string sInPath)
		{
			// Example: C:/Vault/Parts/a.sldprt becomes C:\Vault\Parts\a.sldprt after Replace, and
			// the result then passes through StringUtil.RemoveSequentialSlashes. It is static, so
			// it works without a vault.
			string sFilename =  sInPath;
			sFilename = sFilename.Replace('/', '\\');
			sFilename = StringUtil.RemoveSequentialSlashes(sFilename);
			return sFilename;
		}

		/// <summary>
		/// Within this class it is written only when creating the vault object fails; other
		/// failures use ErrorEnums codes instead.
		/// </summary>
		public string ErrorString
		{
			set { m_sError = value;}
			get { return m_sError; }
		}

		/// <summary>
		/// Set by a successful login from GetLoggedInWindowsUserID for m_sVaultName; 0 if that
		/// never ran.
		/// </summary>
		public int UserID
		{
			get { return m_nUserID;}
		}

		/// <summary>
		/// Null until iInitRootFolderPath succeeds, and again after iClearAll.
		/// </summary>
		public IEdmFolder5 RootFolder
		{
			get { return m_pRootFolder;}
		}
	}
}
