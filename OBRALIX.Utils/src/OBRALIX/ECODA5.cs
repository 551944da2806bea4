using System;
using System.Runtime.InteropServices;

using OBRALIX.Utils;
using OBRALIX.Resources;

namespace OBRALIX
{
    ///<summary>
	///Interface de la classe CodaStatement
	///</summary>
    [Guid("C8C24E12-D1B1-46b9-8CEE-88A56A51B894")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface ICodaStatement
    {
        ///<summary>
        ///Renvoi/Initialise la langue courante
        ///</summary>
        string Language {get; set;}
        ///<summary>
        ///Renvoi la version de ECoda
        ///</summary>
        string ICodaVersion {get;}
        ///<summary>
        ///Renvoi le nombre d'enregistrements de type Record
        ///</summary>
        int Count {get;}
        ///<summary>
        ///Renvoi un enregistrement de type Record en fonction de son Index
        ///</summary>
        CodaStatement.BaseRecord GetRecord(int Index);
        ///<summary>
        ///Renvoi le nombre d'enregistrements de type Bank Account
        ///</summary>
        int BankAccountsCount {get;}
        ///<summary>
        ///Renvoi un enregistrement de type Bank Account en fonction de son Index
        ///</summary>
        CodaStatement.HeaderRecord GetBankAccount(int Index);
        ///<summary>
        ///Traduction d'un fichier ECoda 5
        ///</summary>
        void TranslateCoda(string strFileData, string strLanguage);
        ///<summary>
        ///Traduction d'une ligne d'un fichier ECoda 5
        ///</summary>
        void TranslateCodaLine(string strStatementFileRecordLine);
    }

    ///<summary>
	///Interface IBaseRecord 
	///</summary>
    [Guid("F421C0FC-000C-4bd9-B0BC-4E1B44A9BDAB")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IBaseRecord 
    {
        ///<summary>
        ///Récupère l'identifiant de la Record
        ///</summary>
        string Identification {get;}
    }

    ///<summary>
	///Interface OldBalanceRecord
	///</summary>
    [Guid("67A16C0A-3C2F-4222-9722-262937459371")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IOldBalanceRecord 
    {
        ///<summary>
        ///Numéro de séquence du relevé
        ///</summary>
        string PaperSequenceNumber {get;}
        ///<summary>
        ///Numéro du compte bancaire
        ///</summary>
        string AccountNumber {get;}
        ///<summary>
        ///Suffixe du compte bancaire
        ///</summary>
        string AccountExtention {get;}
        ///<summary>
        ///Numéro du compte interne
        ///</summary>
        string InternalCode {get;}
        ///<summary>
        ///Zone d'extension
        ///</summary>
        string ExtensionZone {get;}
        ///<summary>
        ///Signe du Solde d'Ouverture
        ///</summary>
        string Sign {get;}
        ///<summary>
        ///Signe du Solde d'Ouverture (type double)
        ///</summary>
        double TSign {get;}
        ///<summary>
        ///Montant du Solde d'Ouverture
        ///</summary>
        string Amount {get;}
        ///<summary>
        ///Montant du Solde d'Ouverture (type double)
        ///</summary>
        double TAmount {get;}
        ///<summary>
        ///Date Valeur
        ///</summary>
        string ValueDate {get;}
        ///<summary>
        ///Date Valeur (type datetime)
        ///</summary>
        DateTime TValueDate {get;}
        ///<summary>
        ///Nom du titulaire du compte
        ///</summary>
        string HolderAccountName {get;}
        ///<summary>
        ///Spécification du compte
        ///</summary>
        string AccountSpecification {get;}
        ///<summary>
        ///Numéro de séquence du code du relevé
        ///</summary>
        string CodeSequenceNumber {get;}
        ///<summary>
        ///Structure du compte
        ///</summary>
        string AccountStructure {get;}
        ///<summary>
        ///Monaie
        ///</summary>
        string Currency {get;}
    }

    ///<summary>
	///Interface TransactionRecord
	///</summary>
    [Guid("2DBC96BC-2BA2-4913-91FD-CD3B53A8F42C")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITransactionRecord 
    {
        ///<summary>
        ///Nombre d'enregistrements de type InformationRecord
        ///</summary>
        int InformationsCount {get;}
        ///<summary>
        ///Renvoi un enregistrement de type InformationRecord en fonction de son Index
        ///</summary>
        CodaStatement.InformationRecord GetInformation(int Index);
        ///<summary>
        ///Monnaie d'origine pour la transaction
        ///</summary>
        string ForeignCurrency {get;}
        ///<summary>
        ///Montant d'origine de la transaction
        ///</summary>
        decimal ForeignAmount {get;}
        ///<summary>
        ///Taux de change que la banque a appliqué lors de la transaction
        ///</summary>
        decimal ForeignExchangeRate {get;}
        ///<summary>
        ///Numéro de séquence
        ///</summary>
        string SequenceNumber {get;}
        ///<summary>
        ///Numéro de detail 
        ///</summary>
        string DetailNumber {get;}
        ///<summary>
        ///Référence bancaire de transaction
        ///</summary>
        string BankReferenceNumber {get;}
        ///<summary>
        ///Extension de la référence bancaire de transaction
        ///</summary>
        string BankReferenceNumberExtension {get;}
        ///<summary>
        ///Signe du montant de la transaction
        ///</summary>
        string Sign {get;}
        ///<summary>
        ///Signe du montant de la transaction (type double)
        ///</summary>
        double TSign {get;}
        ///<summary>
        ///Montant de la transaction
        ///</summary>
        string Amount {get;}
        ///<summary>
        ///Montant de la transaction (type double)
        ///</summary>
        double TAmount {get;}
        ///<summary>
        ///Date Valeur
        ///</summary>
        string ValueDate {get;}
        ///<summary>
        ///Date Valeur (type datetime)
        ///</summary>
        DateTime TValueDate {get;}
        ///<summary>
        ///Code de transaction
        ///</summary>
        string TransactionCode {get;}
        ///<summary>
        ///Communication en format structuré
        ///</summary>
        string StandardFormatMessage {get;}
        ///<summary>
        ///Communication en format libre
        ///</summary>
        string Message {get;}
        ///<summary>
        ///Date comptable
        ///</summary>
        string EntryDate {get;}
        ///<summary>
        ///Date comptable (type datetime)
        ///</summary>
        DateTime TEntryDate {get;}
        ///<summary>
        ///Numéro de séquence du relevé
        ///</summary>
        string PaperSequenceNumber {get;}
        ///<summary>
        ///Code de Globalisation
        ///</summary>
        string GlobalisationCode {get;}
        ///<summary>
        ///Code de lien
        ///</summary>
        string CodeLink {get;}
        ///<summary>
        ///Code client
        ///</summary>
        string ClientReference {get;}
        ///<summary>
        ///Monnaie de la transaction d'origine pour l'autre partie
        ///</summary>
        string OriginalTransactionCurrency {get;}
        ///<summary>
        ///Montant de la transaction d'origine pour l'autre partie
        ///</summary>
        string OriginalTransactionAmount {get;}
        ///<summary>
        ///Numéro du compte bancaire de l'autre partie
        ///</summary>
        string OtherPartyAccountNumber {get;}
        ///<summary>
        ///Numéro du compte interne de l'autre partie
        ///</summary>
        string OtherPartyInternalCode {get;}
        ///<summary>
        ///Suffixe du compte bancaire de l'autre partie
        ///</summary>
        string OtherPartyAccountNumberExtension {get;}
        ///<summary>
        ///Nom de l'autre partie
        ///</summary>
        string OtherPartyName {get;}
        ///<summary>
        ///Adresse de l'autre partie
        ///</summary>
        string OtherPartyAddress {get;}
        ///<summary>
        ///Code Postal de l'autre partie
        ///</summary>
        string OtherPartyPostCode {get;}
        ///<summary>
        ///Monnaie du compte bancaire de l'autre partie
        ///</summary>
        string OtherPartyAccountNumberCurrency {get;}
        ///<summary>
        ///Code du pays du compte bancaire de l'autre partie
        ///</summary>
        string OtherPartyAccountNumberCountry {get;}
        ///<summary>
        ///Code BIC (Bank Identifier Code) de l'autre partie
        ///</summary>
        string BIC {get;}
        ///<summary>
        ///Type de Transaction
        ///</summary>
        string Type {get;}
        ///<summary>
        ///Famille de Transaction
        ///</summary>
        string Familly {get;}
        ///<summary>
        ///Code de Transaction
        ///</summary>
        string Transaction {get;}
        ///<summary>
        ///Libellé de l'information
        ///</summary>
        string Heading {get;}
        ///<summary>
        ///Message traduit
        ///</summary>
        string TranslatedMessage {get;}
        ///<summary>
        ///Libellé de l'information pour l'autre partie
        ///</summary>
        string TranslatedOtherParty {get;}
    }

    ///<summary>
	///Interface InformationRecord
	///</summary>
    [Guid("F5DBF6BB-CD74-48f0-95B6-06A5D0C04B32")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IInformationRecord 
    {
        ///<summary>
        ///Numéro de séquence du relevé
        ///</summary>
        string SequenceNumber {get;}
        ///<summary>
        ///Numéro de detail
        ///</summary>
        string DetailNumber {get;}
        ///<summary>
        ///Référence bancaire de transaction
        ///</summary>
        string BankReferenceNumber {get;}
        ///<summary>
        ///Extension de la référence bancaire de transaction
        ///</summary>
        string BankReferenceNumberExtension {get;}
        ///<summary>
        ///Code de transaction
        ///</summary>
        string TransactionCode {get;}
        ///<summary>
        ///Communication en format structuré
        ///</summary>
        string StandardFormatMessage {get;}
        ///<summary>
        ///Communication en format libre
        ///</summary>
        string Message {get;}
        ///<summary>
        ///Type de Transaction
        ///</summary>
        string Type {get;}
        ///<summary>
        ///Famille de Transaction
        ///</summary>
        string Familly {get;}
        ///<summary>
        ///Code de Transaction
        ///</summary>
        string Transaction {get;}
        ///<summary>
        ///Libellé de l'information
        ///</summary>
        string Heading {get;}
        ///<summary>
        ///Message traduit
        ///</summary>
        string TranslatedMessage {get;}
    }

    ///<summary>
	///Interface FreeMessageRecord
	///</summary>
    [Guid("34FFE476-DA14-4725-A489-C746972CD37A")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IFreeMessageRecord 
    {
        ///<summary>
        ///Numéro de séquence du relevé
        ///</summary>
        string SequenceNumber {get;}
        ///<summary>
        ///Numéro de detail
        ///</summary>
        string DetailNumber {get;}
        ///<summary>
        ///Référence bancaire de transaction
        ///</summary>
        string BankReferenceNumber {get;}
        ///<summary>
        ///Extension de la référence bancaire de transaction
        ///</summary>
        string BankReferenceNumberExtension {get;}
        ///<summary>
        ///Communication en format structuré
        ///</summary>
        string StandardFormatMessage {get;}
        ///<summary>
        ///Communication en format libre
        ///</summary>
        string Message {get;}
        ///<summary>
        ///Message de la communication formatée
        ///</summary>
        string ExecuteMessage {get;}
    }

    ///<summary>
	///Interface NewBalanceRecord
	///</summary>
    [Guid("27AA3B4A-E8D3-4af3-A2FA-9D9FFD4FA6BF")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface INewBalanceRecord 
    {
        ///<summary>
        ///Numéro de séquence du relevé
        ///</summary>
        string PaperSequenceNumber {get;}
        ///<summary>
        ///Numéro du compte bancaire
        ///</summary>
        string AccountNumber {get;}
        ///<summary>
        ///Numéro du compte interne
        ///</summary>
        string InternalCode {get;}
        ///<summary>
        ///Zone d'extension
        ///</summary>
        string ExtensionZone {get;}
        ///<summary>
        ///Signe du Solde de Clôture
        ///</summary>
        string Sign {get;}
        ///<summary>
        ///Signe du Solde de Clôture (type double)
        ///</summary>
        double TSign {get;}
        ///<summary>
        ///Montant du Solde de Clôture
        ///</summary>
        string Amount {get;}
        ///<summary>
        ///Montant du Solde de Clôture (type double)
        ///</summary>
        double TAmount {get;}
        ///<summary>
        ///Date Valeur
        ///</summary>
        string ValueDate {get;}
        ///<summary>
        ///Date Valeur (type datetime)
        ///</summary>
        DateTime TValueDate {get;}
        ///<summary>
        ///Zone bilatérale
        ///</summary>
        string BilateralZone {get;}
        ///<summary>
        ///Monaie
        ///</summary>
        string Currency {get;}
    }

    ///<summary>
	///Interface TrailerRecord
	///</summary>
    [Guid("3E30451A-D593-4e28-8507-6354F9059556")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface ITrailerRecord 
    {
        ///<summary>
        ///Nombre d'enregistrements de la dernière partie de Transaction Record
        ///</summary>
        string NumberOfRecords {get;}
        ///<summary>
        ///Chiffre de contrôle du total des montants débiteurs
        ///</summary>
        string DebitTurnover {get;}
        ///<summary>
        ///Chiffre de contrôle du total des montants créditeurs
        ///</summary>
        string CreditTurnOver {get;}
        ///<summary>
        ///Code de fichier multiple
        ///</summary>
        string MultipleFileCode {get;}
    }

    ///<summary>
	///Interface HeaderRecord
	///</summary>
    [Guid("5BF4532B-C343-48f4-A756-CB16D343474C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComVisible(true)]
    public interface IHeaderRecord 
    {
        ///<summary>
        ///Solde d'Ouverture
        ///</summary>
        CodaStatement.OldBalanceRecord OldBalance {get;}
        ///<summary>
        ///Nombre d'enregistrements de type TransactionRecord
        ///</summary>
        int TransactionsCount {get;}
        ///<summary>
        ///Renvoi un enregistrement de type TransactionRecord en fonction de son Index
        ///</summary>
        CodaStatement.TransactionRecord GetTransaction(int Index);
        ///<summary>
        ///Solde de Clôture
        ///</summary>
        CodaStatement.NewBalanceRecord NewBalance {get;}
        ///<summary>
        ///Nombre d'enregistrements de type FreeMessageRecord
        ///</summary>
        int FreeMessagesCount {get;}
        ///<summary>
        ///Renvoi un enregistrement de type FreeMessageRecord en fonction de son Index
        ///</summary>
        CodaStatement.FreeMessageRecord GetFreeMessage(int Index);
        ///<summary>
        ///Enregistrement de fin
        ///</summary>
        CodaStatement.TrailerRecord Trailer {get;}
        ///<summary>
        ///Date de création
        ///</summary>
        string CreationDate {get;}
        ///<summary>
        ///Date de création (type datetime)
        ///</summary>
        DateTime TCreationDate {get;}
        ///<summary>
        ///Numéro de protocole
        ///</summary>
        string ProtocolNumber {get;}
        ///<summary>
        ///Code d'application
        ///</summary>
        string ApplicationCode {get;}
        ///<summary>
        ///Indicateur du Duplicata
        ///</summary>
        string Duplicata {get;}
        ///<summary>
        ///Numéro d'enregistrement du fichier
        ///</summary>
        string RegistrationNumber {get;}
        ///<summary>
        ///Nom du Destinataire
        ///</summary>
        string AddresseeName {get;}
        ///<summary>
        ///Numéro du Destinataire
        ///</summary>
        string AddresseeNumber {get;}
        ///<summary>
        ///Numéro du titulaire du compte
        ///</summary>
        string AccountHolderNumber {get;}
        ///<summary>
        ///Code d'application séparé
        ///</summary>
        string SeparateApplicationCode {get;}
        ///<summary>
        ///Code BIC
        ///</summary>
        string BIC {get;}
    }
}
