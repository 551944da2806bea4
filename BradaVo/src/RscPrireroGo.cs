/*
 * Exposes each user-facing text of the program (captions, status lines, language names, error and
 * validation messages) as a static string property looked up by key in the embedded resources
 * named BradaVo.RscPrireroGo. Every property goes through one ResourceManager, created on first
 * use, and asks it for its key under the shared Culture value. Setting Culture once therefore
 * switches the language of every string read after that. No instance is needed: callers read the
 * properties directly, and a key missing from every resource set comes back as null.
 */
namespace BradaVo {
    using System;


    /// <summary>
    /// The attributes mark this class as produced by the strongly typed resource tool from a .resx
    /// file, so edits made here are lost when the tool regenerates it; add or rename strings in the
    /// resource file instead.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RscPrireroGo {

        /// <summary>
        /// Cached manager; it stays null until ResourceManager is first read, and every property
        /// then reuses it.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null by default, which makes GetString use the current thread's UI culture; a value set
        /// through Culture overrides that for every property.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        /// No member needs an instance; the attribute only silences the analysis warning about a
        /// constructor that nothing calls.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RscPrireroGo() {
        }

        /// <summary>
        /// Hidden from ordinary IntelliSense listings by EditorBrowsable, but still usable by code
        /// that needs GetString or GetObject for keys not wrapped below.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Built lazily on first access; later calls skip this block and return the same
                // instance.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the manifest name of the embedded .resources file,
                    // which is namespace plus class name. If the namespace, the class or the resx
                    // file is renamed without the others, lookups throw
                    // MissingManifestResourceException. Satellite assemblies for other cultures
                    // are searched relative to this type's assembly.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BradaVo.RscPrireroGo", typeof(RscPrireroGo).Assembly);
                    // Assigned through a local so that the shared field only ever holds a fully
                    // constructed manager.
                    resourceMan = temp;
                }
                // Every property getter passes through here, so building the manager costs only on
                // the first string read.
                return resourceMan;
            }
        }

        /// <summary>
        /// Static and shared by the whole program: setting it, for example to a French culture,
        /// changes the text of every property read afterwards, while strings already shown keep
        /// their old language. Setting null returns to the thread's UI culture.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                // The value isn't checked; a culture with no satellite resources falls back to the
                // neutral strings.
                resourceCulture = value;
            }
        }

        /// <summary>
        /// Each property below repeats one pattern: ask the cached manager for the key under
        /// resourceCulture. The manager falls back from a specific culture to its parent and then
        /// to the neutral resources, so a string missing from one translation shows in the neutral
        /// language, and null comes back only when no set has the key.
        /// </summary>
        internal static string Action {
            get {
                return ResourceManager.GetString("Action", resourceCulture);
            }
        }

        internal static string ActionDate {
            get {
                return ResourceManager.GetString("ActionDate", resourceCulture);
            }
        }

        internal static string BankAccount {
            get {
                return ResourceManager.GetString("BankAccount", resourceCulture);
            }
        }

        internal static string Bankfile {
            get {
                return ResourceManager.GetString("Bankfile", resourceCulture);
            }
        }

        internal static string BankfileFormat {
            get {
                return ResourceManager.GetString("BankfileFormat", resourceCulture);
            }
        }

        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }

        internal static string Connect {
            get {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }

        internal static string Connected {
            get {
                return ResourceManager.GetString("Connected", resourceCulture);
            }
        }

        internal static string Connecting {
            get {
                return ResourceManager.GetString("Connecting", resourceCulture);
            }
        }

        internal static string ConnectionClosed {
            get {
                return ResourceManager.GetString("ConnectionClosed", resourceCulture);
            }
        }

        internal static string ConnectionFailed {
            get {
                return ResourceManager.GetString("ConnectionFailed", resourceCulture);
            }
        }

        internal static string DateRange {
            get {
                return ResourceManager.GetString("DateRange", resourceCulture);
            }
        }

        internal static string Disconnect {
            get {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }

        internal static string Disconnected {
            get {
                return ResourceManager.GetString("Disconnected", resourceCulture);
            }
        }

        internal static string DownloadComplete {
            get {
                return ResourceManager.GetString("DownloadComplete", resourceCulture);
            }
        }

        internal static string DownloadFailed {
            get {
                return ResourceManager.GetString("DownloadFailed", resourceCulture);
            }
        }

        internal static string Downloading {
            get {
                return ResourceManager.GetString("Downloading", resourceCulture);
            }
        }

        internal static string DownloadsAvailable {
            get {
                return ResourceManager.GetString("DownloadsAvailable", resourceCulture);
            }
        }

        internal static string DownloadStatus {
            get {
                return ResourceManager.GetString("DownloadStatus", resourceCulture);
            }
        }

        /// <summary>
        /// The ErrorMsg texts are looked up again on each access, so they follow the Culture in
        /// force when the message is built, not when the class was first used.
        /// </summary>
        internal static string ErrorMsgCertificateIsExpired {
            get {
                return ResourceManager.GetString("ErrorMsgCertificateIsExpired", resourceCulture);
            }
        }

        internal static string ErrorMsgCertificateIsInvalid {
            get {
                return ResourceManager.GetString("ErrorMsgCertificateIsInvalid", resourceCulture);
            }
        }

        internal static string ErrorMsgCouldNotLoadCISModuleDLL {
            get {
                return ResourceManager.GetString("ErrorMsgCouldNotLoadCISModuleDLL", resourceCulture);
            }
        }

        internal static string ErrorMsgNoAccessBfSummary {
            get {
                return ResourceManager.GetString("ErrorMsgNoAccessBfSummary", resourceCulture);
            }
        }

        internal static string ErrorMsgNoCertificateSelected {
            get {
                return ResourceManager.GetString("ErrorMsgNoCertificateSelected", resourceCulture);
            }
        }

        internal static string ErrorMsgNoCISModuleURLFoundInRegistry {
            get {
                return ResourceManager.GetString("ErrorMsgNoCISModuleURLFoundInRegistry", resourceCulture);
            }
        }

        /// <summary>
        /// The key is the string literal in the getter, not the property name, so renaming the
        /// property alone changes nothing at run time, while renaming the literal without the
        /// resource entry makes the getter return null.
        /// </summary>
        internal static string ErrorMsgNoError {
            get {
                return ResourceManager.GetString("ErrorMsgNoError", resourceCulture);
            }
        }

        internal static string ErrorMsgSmartCardHasBeenRemoved {
            get {
                return ResourceManager.GetString("ErrorMsgSmartCardHasBeenRemoved", resourceCulture);
            }
        }

        internal static string ErrorMsgUnableToFindWritableTempFolder {
            get {
                return ResourceManager.GetString("ErrorMsgUnableToFindWritableTempFolder", resourceCulture);
            }
        }

        internal static string Feedback {
            get {
                return ResourceManager.GetString("Feedback", resourceCulture);
            }
        }

        internal static string FileName {
            get {
                return ResourceManager.GetString("FileName", resourceCulture);
            }
        }

        internal static string FileSize {
            get {
                return ResourceManager.GetString("FileSize", resourceCulture);
            }
        }

        internal static string FileType {
            get {
                return ResourceManager.GetString("FileType", resourceCulture);
            }
        }

        internal static string FileTypeAll {
            get {
                return ResourceManager.GetString("FileTypeAll", resourceCulture);
            }
        }

        internal static string FilterDownloadAll {
            get {
                return ResourceManager.GetString("FilterDownloadAll", resourceCulture);
            }
        }

        internal static string FilterDownloaded {
            get {
                return ResourceManager.GetString("FilterDownloaded", resourceCulture);
            }
        }

        internal static string FilterNotDownloaded {
            get {
                return ResourceManager.GetString("FilterNotDownloaded", resourceCulture);
            }
        }

        internal static string FilterSent {
            get {
                return ResourceManager.GetString("FilterSent", resourceCulture);
            }
        }

        internal static string FilterToBeSent {
            get {
                return ResourceManager.GetString("FilterToBeSent", resourceCulture);
            }
        }

        internal static string Folder {
            get {
                return ResourceManager.GetString("Folder", resourceCulture);
            }
        }

        internal static string GetDownloads {
            get {
                return ResourceManager.GetString("GetDownloads", resourceCulture);
            }
        }

        internal static string History {
            get {
                return ResourceManager.GetString("History", resourceCulture);
            }
        }

        internal static string PrireroWorkingFolder {
            get {
                return ResourceManager.GetString("PrireroWorkingFolder", resourceCulture);
            }
        }

        internal static string Language {
            get {
                return ResourceManager.GetString("Language", resourceCulture);
            }
        }

        /// <summary>
        /// The language names go through the same Culture-dependent lookup as every other key, so
        /// their text comes from whichever resource set Culture selects.
        /// </summary>
        internal static string LngDutch {
            get {
                return ResourceManager.GetString("LngDutch", resourceCulture);
            }
        }

        internal static string LngEnglish {
            get {
                return ResourceManager.GetString("LngEnglish", resourceCulture);
            }
        }

        internal static string LngFrench {
            get {
                return ResourceManager.GetString("LngFrench", resourceCulture);
            }
        }

        /// <summary>
        /// The Msg texts are returned exactly as stored in the resource file; any placeholders or
        /// line breaks inside them reach the caller unchanged.
        /// </summary>
        internal static string MsgBankAccountNotSelected {
            get {
                return ResourceManager.GetString("MsgBankAccountNotSelected", resourceCulture);
            }
        }

        internal static string MsgCannotCopyLatestModuleDLL {
            get {
                return ResourceManager.GetString("MsgCannotCopyLatestModuleDLL", resourceCulture);
            }
        }

        internal static string MsgCodaDirectoryDoesNotExist {
            get {
                return ResourceManager.GetString("MsgCodaDirectoryDoesNotExist", resourceCulture);
            }
        }

        internal static string MsgDownloadStatusNotSelected {
            get {
                return ResourceManager.GetString("MsgDownloadStatusNotSelected", resourceCulture);
            }
        }

        internal static string MsgGeneralError {
            get {
                return ResourceManager.GetString("MsgGeneralError", resourceCulture);
            }
        }

        internal static string MsgPrireroNotInstalled {
            get {
                return ResourceManager.GetString("MsgPrireroNotInstalled", resourceCulture);
            }
        }

        internal static string MsgPrireroWorkingDirectoryDoesNotExist {
            get {
                return ResourceManager.GetString("MsgPrireroWorkingDirectoryDoesNotExist", resourceCulture);
            }
        }

        internal static string MsgPrireroWorkingDirectoryNotSet {
            get {
                return ResourceManager.GetString("MsgPrireroWorkingDirectoryNotSet", resourceCulture);
            }
        }

        internal static string MsgNoAccessPrireroWorkingDirectory {
            get {
                return ResourceManager.GetString("MsgNoAccessPrireroWorkingDirectory", resourceCulture);
            }
        }

        internal static string MsgNoBankFilesSelected {
            get {
                return ResourceManager.GetString("MsgNoBankFilesSelected", resourceCulture);
            }
        }

        internal static string MsgNoDownloadsAvailable {
            get {
                return ResourceManager.GetString("MsgNoDownloadsAvailable", resourceCulture);
            }
        }

        internal static string MsgNoTordeDorXML {
            get {
                return ResourceManager.GetString("MsgNoTordeDorXML", resourceCulture);
            }
        }

        internal static string MsgNoRightsToUploadThisFormat {
            get {
                return ResourceManager.GetString("MsgNoRightsToUploadThisFormat", resourceCulture);
            }
        }

        internal static string MsgSelectedBankFilesAlreadySent {
            get {
                return ResourceManager.GetString("MsgSelectedBankFilesAlreadySent", resourceCulture);
            }
        }

        internal static string MsgSelectPrireroWorkingFolder {
            get {
                return ResourceManager.GetString("MsgSelectPrireroWorkingFolder", resourceCulture);
            }
        }

        internal static string MsgTheseBankFilesCouldNotBeParsed {
            get {
                return ResourceManager.GetString("MsgTheseBankFilesCouldNotBeParsed", resourceCulture);
            }
        }

        internal static string MsgUpdateYourSettings {
            get {
                return ResourceManager.GetString("MsgUpdateYourSettings", resourceCulture);
            }
        }

        /// <summary>
        /// The validation messages follow the same lookup; a caller that builds a list of errors
        /// gets each text in the current Culture at the time it is read.
        /// </summary>
        internal static string MsgValidateAccountsMissingIBAN {
            get {
                return ResourceManager.GetString("MsgValidateAccountsMissingIBAN", resourceCulture);
            }
        }

        internal static string MsgValidateContractsMissingEBankingContractID {
            get {
                return ResourceManager.GetString("MsgValidateContractsMissingEBankingContractID", resourceCulture);
            }
        }

        internal static string MsgValidateFoundErrors {
            get {
                return ResourceManager.GetString("MsgValidateFoundErrors", resourceCulture);
            }
        }

        internal static string MsgValidSessionRequired {
            get {
                return ResourceManager.GetString("MsgValidSessionRequired", resourceCulture);
            }
        }

        internal static string ProcessingDate {
            get {
                return ResourceManager.GetString("ProcessingDate", resourceCulture);
            }
        }

        internal static string ReceptionDate {
            get {
                return ResourceManager.GetString("ReceptionDate", resourceCulture);
            }
        }

        internal static string Reference {
            get {
                return ResourceManager.GetString("Reference", resourceCulture);
            }
        }

        internal static string Save {
            get {
                return ResourceManager.GetString("Save", resourceCulture);
            }
        }

        internal static string Seconds {
            get {
                return ResourceManager.GetString("Seconds", resourceCulture);
            }
        }

        internal static string SelectAll {
            get {
                return ResourceManager.GetString("SelectAll", resourceCulture);
            }
        }

        internal static string Selected {
            get {
                return ResourceManager.GetString("Selected", resourceCulture);
            }
        }

        internal static string Selection {
            get {
                return ResourceManager.GetString("Selection", resourceCulture);
            }
        }

        internal static string Settings {
            get {
                return ResourceManager.GetString("Settings", resourceCulture);
            }
        }

        internal static string Start {
            get {
                return ResourceManager.GetString("Start", resourceCulture);
            }
        }

        internal static string Status {
            get {
                return ResourceManager.GetString("Status", resourceCulture);
            }
        }

        /// <summary>
        /// StatusMsg texts use the same path; as with every key, a null from a missing entry is
        /// passed straight to the caller.
        /// </summary>
        internal static string StatusMsgAwaitConfirmation {
            get {
                return ResourceManager.GetString("StatusMsgAwaitConfirmation", resourceCulture);
            }
        }

        internal static string StatusMsgFileUploadOK {
            get {
                return ResourceManager.GetString("StatusMsgFileUploadOK", resourceCulture);
            }
        }

        internal static string StatusMsgUploadProcessingFailed {
            get {
                return ResourceManager.GetString("StatusMsgUploadProcessingFailed", resourceCulture);
            }
        }

        internal static string UploadComplete {
            get {
                return ResourceManager.GetString("UploadComplete", resourceCulture);
            }
        }

        internal static string UploadFailed {
            get {
                return ResourceManager.GetString("UploadFailed", resourceCulture);
            }
        }

        /// <summary>
        /// A new string needs both an entry in the resource file and a getter of this same form
        /// whose key literal matches that entry.
        /// </summary>
        internal static string Uploading {
            get {
                return ResourceManager.GetString("Uploading", resourceCulture);
            }
        }
    }
}
