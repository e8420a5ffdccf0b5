 using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SELDAVIK
    {
    /// <summary>
    /// Flag values passed to the Windows credential prompt; the numbers must match the native
    /// CREDUI constants exactly.
    /// </summary>
    [Flags]
    internal enum CREDUI_FLAGS
        {
        /// <summary>
        /// Tells the prompt that the credentials entered before were rejected.
        /// </summary>
        INCORRECT_PASSWORD = 0x1,

        /// <summary>
        /// Hides the save option and does not store the entered credentials.
        /// </summary>
        DO_NOT_PERSIST = 0x2,

        /// <summary>
        /// The Administrator credential is selected in the combobox box for credential providers that display a combobox box of credentials.
        /// This option may not be available in future releases of Windows.
        /// </summary>
        REQUEST_ADMINISTRATOR = 0x4,

        /// <summary>
        /// Must not be combined with REQUIRE_CERTIFICATE, or the call fails with
        /// ERROR_INVALID_FLAGS.
        /// </summary>
        EXCLUDE_CERTIFICATES = 0x8,

        /// <summary>
        /// Only credential providers that support public key authentication are allowed to be enumerated, and only valid certificates for the user will be enumerated.
        /// </summary>
        REQUIRE_CERTIFICATE = 0x10,

        /// <summary>
        /// The credential Save check box is displayed in the dialog box.
        /// </summary>
        SHOW_SAVE_CHECK_BOX = 0x40,

        /// <summary>
        /// The prompt will always be displayed even if the credential can be supplied without displaying the prompt.
        /// </summary>
        ALWAYS_SHOW_UI = 0x80,

        /// <summary>
        /// A smart card is required in order for the user to be authenticated.
        /// </summary>
        REQUIRE_SMARTCARD = 0x100,

        /// <summary>
        /// Credential providers should enumerate only password-based credentials
        /// </summary>
        PASSWORD_ONLY_OK = 0x200,

        /// <summary>
        /// Credential providers should examine the credential passed as the input credential 
        /// to pszTargetName and determine whether it is a valid credential of the specified security package.
        /// </summary>
        VALIDATE_USERNAME = 0x400,

        /// <summary>
        /// Credential providers should attempt to fully qualify the credential passed as in the input credential to pszTargetName, 
        /// and then examine that credential to determine if it is a valid credential of the specified security package.
        /// </summary>
        COMPLETE_USERNAME = 0x800,

        /// <summary>
        /// Credential Manager should persist the credentials. 
        /// </summary>
        PERSIST = 0x1000,

        /// <summary>
        /// The credentials being passed in or returned are server or host credentials. 
        /// </summary>
        SERVER_CREDENTIAL = 0x4000,

        /// <summary>
        /// The caller will call CredUIConfirmCredentials to confirm the returned credentials. 
        /// </summary>
        /// <remarks>
        /// Imperative for Microsoft(!) domains. Otherwise the WinSec dialog appears again.
        /// </remarks>
        EXPECT_CONFIRMATION = 0x0002_0000,

        /// <summary>
        /// Caller is requesting generic credentials. 
        /// </summary>
        GENERIC_CREDENTIALS = 0x4_0000,

        /// <summary>
        /// Credential Manager should invoke the CredGetTargetInfo function on the incoming pszTargetName and use the results to set the value of the CredUIInfo->pszTargetname variable, 
        /// which is displayed in the credential dialog box. 
        /// This flag cannot be combined with CREDUI_FLAGS_GENERIC_CREDENTIALS.
        /// </summary>
        USERNAME_TARGET_CREDENTIALS = 0x8_0000,

        /// <summary>
        /// The caller is specifying credentials that must be used. 
        /// The only acceptable return value from the dialog box is the one passed in as input credentials. 
        /// This value cannot be combined with any other flags.
        /// </summary>
        KEEP_USERNAME = 0x10_0000,
        }

    /// <summary>
    /// Marshalled to the native CREDUI_INFO structure, so the field order, types and sequential
    /// layout must stay as they are. cbSize must be set to Marshal.SizeOf of this struct before the
    /// call.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct CREDUI_INFO
        {
        public int cbSize;
        public nint hwndParent;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pszMessageText;
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pszCaptionText;
        /// <summary>
        /// Banner bitmap handle; zero means the prompt shows no banner.
        /// </summary>
        public nint seldavikBanner;
        }

    /// <summary>
    /// Win32 error codes returned by the credential prompt functions; the values must equal the
    /// system codes.
    /// </summary>
    internal enum eCredUIReturnCodes
        {
        /// <summary>
        /// The function completed successfully.
        /// </summary>
        NO_ERROR = 0,

        /// <summary>
        /// One of the function parameters contains an invalid value. 
        /// If the dwFlags parameter is not a combination of valid flags, this value is returned.
        /// </summary>
        ERROR_INVALID_PARAMETER = 87,

        /// <summary>
        /// Either the ulOutAuthBufferSize is zero or the pOutAuthBuffer does not have a sufficient allocated buffer space.
        /// </summary>
        ERROR_INSUFFICIENT_BUFFER = 122,

        /// <summary>
        /// One or more of the dwFlags parameter values are invalid.
        /// In addition, both CREDUI_FLAGS_EXCLUDE_CERTIFICATES and CREDUI_FLAGS_REQUIRE_CERTIFICATE must not be used together.
        /// </summary>
        ERROR_INVALID_FLAGS = 1004 /*0x3EC*/,

        /// <summary>
        /// The specified authentication package could not be found.
        /// </summary>
        ERROR_NOT_FOUND = 1168 /*0x490*/,

        /// <summary>
        /// The operation was canceled by the user.
        /// </summary>
        ERROR_CANCELLED = 1223 /*0x4C7*/,

        /// <summary>
        /// The user specified in the pszUsername parameter does not have a valid logon session.
        /// </summary>
        ERROR_NO_SUCH_LOGON_SESSION = 1312 /*0x520*/,

        /// <summary>
        /// The user specified in the pszUsername parameter does not exist.
        /// </summary>
        ERROR_INVALID_ACCOUNT_NAME = 1315 /*0x523*/,
        }

    /// <summary>
    /// NOK is 0, so a default or unset value reads as a failed login rather than a cancelled one.
    /// </summary>
    public  enum eLoginState
        {
        NOK = 0,
        OK = 1,
        Cancelled = 2
        }

    /// <Description>
    /// Icons and buttons consistent with the Windows User Experience Interaction Guidelines (UEIG).
    /// </Description>
    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eMsgBoxButtons>))]
    public enum eMsgBoxButtons
        {
        /// <Description>
        /// The message box does not contain push buttons or it contains an OK button.
        /// </Description>
        OK = (int)MessageBoxButtons.OK,
        /// <Description>
        /// A push button labeled "OK" and a push button labeled "Cancel".
        /// Returns the value of DialogResult.Cancel if the user clicks the Cancel button.
        /// </Description>
        OKCancel = (int)MessageBoxButtons.OKCancel,
        /// <Description>
        /// A push button labeled "Retry" and a push button labeled "Cancel".
        /// Returns the value of DialogResult.Retry if the user clicks the Retry button.
        /// Returns the value of DialogResult.Cancel if the user clicks the Cancel button.
        /// </Description>
        RetryCancel = (int)MessageBoxButtons.RetryCancel,
        /// <Description>
        /// A push button labeled "Yes", and a push button labeled "No".
        /// Both push buttons return the value of DialogResult Yes or DialogResult.No.
        /// The user will not be able to close the message box by clicking the Close button located in the top corner
        /// of the message box.
        /// </Description>
        YesNo = (int)MessageBoxButtons.YesNo,
        /// <Description>
        /// Push buttons labeled "Yes", "No" and "Cancel"; returns DialogResult.Yes, No or Cancel.
        /// </Description>
        YesNoCancel = (int)MessageBoxButtons.YesNoCancel,
        /// <Description>
        /// Other spellings of OK used by callers.
        /// </Description>
        Okay = OK,
        OkOnly = OK,
        }
    }
