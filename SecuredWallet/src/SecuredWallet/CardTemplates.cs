/*
 * Keeps the wallet's card templates: a fixed set of default templates whose names and field labels
 * come from ResourceManager lookups, followed by user templates stored as XML in an encrypted file
 * beside the executing assembly. IniDefTemplates turns the Const keys into the localized
 * DefTemplates array. ReadEncrypted clears the list, turns that array into CardTemplate objects
 * flagged as defaults, then decrypts and parses the file and appends one user template per
 * Template element. WriteEncrypted does the reverse for the entries not flagged as defaults, so
 * defaults are never saved and are rebuilt on every read. The constructor and the culture-change
 * handler both run IniDefTemplates before ReadEncrypted, because the read needs the array.
 * SetValue, DeleteTemplate and RestoreDefaults change the shared list and, in different ways, the
 * file.
 */
using System;
using System.Diagnostics;
using System.Xml;

namespace SecuredWallet {

	public class CardTemplates {

		/// <summary>
		/// Apart from the XML names at the top, these constants are resource keys: IniDefTemplates
		/// passes each one to ResourceManager and uses the returned text as a template name or an
		/// item label. The lookup uses the string value, not the constant's name, so a resource
		/// entry must match the value. A key used in several templates gives each of them the same
		/// label, so changing its value relabels all of them at once.
		/// </summary>
		public class Const {
			// XML
			public const string	TmpleNodeName 		= "Template";
			/// <summary>
			/// TmpleNodeName and this name are the element names WriteEncrypted writes for a
			/// template and for each of its items, and ReadEncrypted matches them with ==, an
			/// ordinal, case-sensitive comparison. Renaming either one means templates or items in
			/// files written before the change are skipped when read, without any exception.
			/// </summary>
			public const string	TmpleNodeItem 		= "Item";
			public const string Key 				= "key";
			public const string Value 				= "value";

			/// <summary>
			/// The looked-up text of each DefTemplate key becomes a default template's name, which
			/// GetTemplate, TemplateExists and DeleteTemplate compare ignoring case. Because that
			/// text depends on the current culture, a default's name changes when the language
			/// changes, and code that finds a template by name must use the text of the current
			/// language.
			/// </summary>
			public const string	DefTemplateBankAccount								= "DefTemplateBankAccount";
			/// <summary>
			/// Labels of the bank account template, sixteen items added in the order declared here.
			/// The account number, the PIN and the online password are the three items built with
			/// enumItemTypes.Password; the rest use the one-argument constructor and so are text
			/// items.
			/// </summary>
			public const string	DefItemBankAccount_Bank						= "DefItemBankAccount_Bank";
			public const string	DefItemBankAccount_AcctNo						= "DefItemBankAccount_AcctNo";
			public const string	DefItemBankAccount_PasswordPIN 				= "DefItemBankAccount_PasswordPIN";
			public const string	DefItemBankAccount_AccountType 				= "DefItemBankAccount_AccountType";
			public const string	DefItemBankAccount_RoutingNumber 			= "DefItemBankAccount_RoutingNumber";
			public const string	DefItemBankAccount_OnlineUserID 			= "DefItemBankAccount_OnlineUserID";
			public const string	DefItemBankAccount_OnlinePassword 			= "DefItemBankAccount_OnlinePassword";
			public const string	DefItemBankAccount_WebSite 					= "DefItemBankAccount_WebSite";
			public const string	DefItemBankAccount_BranchCode 				= "DefItemBankAccount_BranchCode";
			public const string	DefItemBankAccount_SortCode 				= "DefItemBankAccount_SortCode";
			public const string	DefItemBankAccount_BankTelephone 			= "DefItemBankAccount_BankTelephone";
			public const string	DefItemBankAccount_AcctInfoTel 				= "DefItemBankAccount_AcctInfoTel";
			public const string	DefItemBankAccount_BranchHours 				= "DefItemBankAccount_BranchHours";
			public const string	DefItemBankAccount_MinBalance 				= "DefItemBankAccount_MinBalance";
			public const string	DefItemBankAccount_IBAN 					= "DefItemBankAccount_IBAN";
			public const string	DefItemBankAccount_SwiftCode 				= "DefItemBankAccount_SwiftCode";
			//------------
			public const string	DefTemplateCallingCard 						= "DefTemplateCallingCard";
			/// <summary>
			/// Labels of the calling card template, ten items in this order, every one built as
			/// text, the PIN code included. The issuer key is also the fourth item of the
			/// prescription card template, so its label appears in both.
			/// </summary>
			public const string	DefItemCallingCard_AccessNo 				= "DefItemCallingCard_AccessNo";
			public const string	DefItemCallingCard_CardNo					= "DefItemCallingCard_CardNo";
			public const string	DefItemCallingCard_Issuer 					= "DefItemCallingCard_Issuer";
			public const string	DefItemCallingCard_Company 					= "DefItemCallingCard_Company";
			public const string	DefItemCallingCard_CardHolder				= "DefItemCallingCard_CardHolder";
			public const string	DefItemCallingCard_PINCode 					= "DefItemCallingCard_PINCode";
			public const string	DefItemCallingCard_IfLostCall				= "DefItemCallingCard_IfLostCall";
			public const string	DefItemCallingCard_RatePerMin				= "DefItemCallingCard_RatePerMin";
			public const string	DefItemCallingCard_Expires					= "DefItemCallingCard_Expires";
			public const string	DefItemCallingCard_AssistanceNo 			= "DefItemCallingCard_AssistanceNo";
			//------------
			public const string	DefTemplateContactJob 						= "DefTemplateContactJob";
			/// <summary>
			/// Labels of the job contact template, eighteen text items in this order. This template
			/// and the personal contact template look their keys up through
			/// ResourceManager.Instance.GetString, while every other default template uses
			/// MyGetString.
			/// </summary>
			public const string	DefItemContactJob_JobTitle					= "DefItemContactJob_JobTitle";
			public const string	DefItemContactJob_FirstName					= "DefItemContactJob_FirstName";
			public const string	DefItemContactJob_LastName					= "DefItemContactJob_LastName";
			public const string	DefItemContactJob_Department 				= "DefItemContactJob_Department";
			public const string	DefItemContactJob_Company					= "DefItemContactJob_Company";
			public const string	DefItemContactJob_WorkTelephone				= "DefItemContactJob_WorkTelephone";
			public const string	DefItemContactJob_Email						= "DefItemContactJob_Email";
			public const string	DefItemContactJob_WorkAddress 				= "DefItemContactJob_WorkAddress";
			public const string	DefItemContactJob_OfficeLocation			= "DefItemContactJob_OfficeLocation";
			public const string	DefItemContactJob_HomeTelephone 			= "DefItemContactJob_HomeTelephone";
			public const string	DefItemContactJob_MobileTelephone			= "DefItemContactJob_MobileTelephone";
			public const string	DefItemContactJob_WorkFAX 					= "DefItemContactJob_WorkFAX";
			public const string	DefItemContactJob_HomeFAX					= "DefItemContactJob_HomeFAX";
			public const string	DefItemContactJob_PersonalEmail				= "DefItemContactJob_PersonalEmail";
			public const string	DefItemContactJob_Assistant 				= "DefItemContactJob_Assistant";
			public const string	DefItemContactJob_AssistantTelephone		= "DefItemContactJob_AssistantTelephone";
			public const string	DefItemContactJob_HomeAddress 				= "DefItemContactJob_HomeAddress";
			public const string	DefItemContactJob_Notes						= "DefItemContactJob_Notes";
			//------------
			public const string	DefTemplateCreditCard 						= "DefTemplateCreditCard";
			/// <summary>
			/// Name of the second credit card template: IniDefTemplates gives it exactly the same
			/// eighteen items as DefTemplateCreditCard and differs only in this name and its icon
			/// name, so an item list change made to one of the two has to be repeated in the other
			/// to keep them alike.
			/// </summary>
			public const string	DefTemplateCreditCardMasterCard 			= "DefTemplateCreditCardMasterCard";
			/// <summary>
			/// Item keys shared by both credit card templates. Number and Password are the two
			/// built as Password items; CVV and PIN are built as text. IfLostCall is also reused by
			/// the passport template.
			/// </summary>
			public const string	DefItemCreditCard_Issuer 					= "DefItemCreditCard_Issuer";
			public const string	DefItemCreditCard_Number 					= "DefItemCreditCard_Number";
			public const string	DefItemCreditCard_Expires 					= "DefItemCreditCard_Expires";
			public const string	DefItemCreditCard_CVV 						= "DefItemCreditCard_CVV";
			public const string	DefItemCreditCard_PIN 						= "DefItemCreditCard_PIN";
			public const string	DefItemCreditCard_WebSite 					= "DefItemCreditCard_WebSite";
			public const string	DefItemCreditCard_UserID 					= "DefItemCreditCard_UserID";
			public const string	DefItemCreditCard_Password 					= "DefItemCreditCard_Password";
			public const string	DefItemCreditCard_CardHolder 				= "DefItemCreditCard_CardHolder";
			public const string	DefItemCreditCard_Company 					= "DefItemCreditCard_Company";
			public const string	DefItemCreditCard_IfLostCall 				= "DefItemCreditCard_IfLostCall";
			public const string	DefItemCreditCard_AcctInfoTel 				= "DefItemCreditCard_AcctInfoTel";
			/// <summary>
			/// Unlike its neighbours this key carries no template prefix: besides both credit card
			/// templates, the warranty template uses it as its last item, so one resource entry
			/// labels all three.
			/// </summary>
			public const string	DefItem_ServiceTelephone 					= "DefItem_ServiceTelephone";
			public const string	DefItemCreditCard_SendPaymentAddress 		= "DefItemCreditCard_SendPaymentAddress";
			public const string	DefItemCreditCard_PaymentDue 				= "DefItemCreditCard_PaymentDue";
			public const string	DefItemCreditCard_InterestRate 				= "DefItemCreditCard_InterestRate";
			public const string	DefItemCreditCard_Email 					= "DefItemCreditCard_Email";
			public const string	DefItemCreditCard_Notes 					= "DefItemCreditCard_Notes";
			//------------
			public const string	DefTemplateEmergencyNumbers 				= "DefTemplateEmergencyNumbers";
			/// <summary>
			/// Labels of the emergency numbers template, twelve items in the declared order, all
			/// built as text.
			/// </summary>
			public const string	DefItemEmergencyNumbers_Police 				= "DefItemEmergencyNumbers_Police";
			public const string	DefItemEmergencyNumbers_Fire 				= "DefItemEmergencyNumbers_Fire";
			public const string	DefItemEmergencyNumbers_Hospital 			= "DefItemEmergencyNumbers_Hospital";
			public const string	DefItemEmergencyNumbers_Ambulance 			= "DefItemEmergencyNumbers_Ambulance";
			public const string	DefItemEmergencyNumbers_Doctor 				= "DefItemEmergencyNumbers_Doctor";
			public const string	DefItemEmergencyNumbers_Poison 				= "DefItemEmergencyNumbers_Poison";
			public const string	DefItemEmergencyNumbers_Veterinarian 		= "DefItemEmergencyNumbers_Veterinarian";
			public const string	DefItemEmergencyNumbers_Dentist 			= "DefItemEmergencyNumbers_Dentist";
			public const string	DefItemEmergencyNumbers_GasCompany 			= "DefItemEmergencyNumbers_GasCompany";
			public const string	DefItemEmergencyNumbers_ElectricityCompany 	= "DefItemEmergencyNumbers_ElectricityCompany";
			public const string	DefItemEmergencyNumbers_PhoneCompany 		= "DefItemEmergencyNumbers_PhoneCompany";
			public const string	DefItemEmergencyNumbers_TowingCompany 		= "DefItemEmergencyNumbers_TowingCompany";
			//------------
			public const string	DefTemplateHomeServices 					= "DefTemplateHomeServices";
			/// <summary>
			/// Labels of the home services template, seventeen text items in the declared order;
			/// its icon name is Telephone receiver.
			/// </summary>
			public const string	DefItemHomeServices_AirConditioning 		= "DefItemHomeServices_AirConditioning";
			public const string	DefItemHomeServices_BabySitter 				= "DefItemHomeServices_BabySitter";
			public const string	DefItemHomeServices_CleaningService 		= "DefItemHomeServices_CleaningService";
			public const string	DefItemHomeServices_Handyman 				= "DefItemHomeServices_Handyman";
			public const string	DefItemHomeServices_Landlord 				= "DefItemHomeServices_Landlord";
			public const string	DefItemHomeServices_LawnCare 				= "DefItemHomeServices_LawnCare";
			public const string	DefItemHomeServices_CableTV 				= "DefItemHomeServices_CableTV";
			public const string	DefItemHomeServices_Appliances 				= "DefItemHomeServices_Appliances";
			public const string	DefItemHomeServices_Electrician 			= "DefItemHomeServices_Electrician";
			public const string	DefItemHomeServices_Gas 					= "DefItemHomeServices_Gas";
			public const string	DefItemHomeServices_Painting 				= "DefItemHomeServices_Painting";
			public const string	DefItemHomeServices_Plumber 				= "DefItemHomeServices_Plumber";
			public const string	DefItemHomeServices_Roofing 				= "DefItemHomeServices_Roofing";
			public const string	DefItemHomeServices_Sewer 					= "DefItemHomeServices_Sewer";
			public const string	DefItemHomeServices_Telephone 				= "DefItemHomeServices_Telephone";
			public const string	DefItemHomeServices_Water 					= "DefItemHomeServices_Water";
			public const string	DefItemHomeServices_Trees 					= "DefItemHomeServices_Trees";
			//------------
			public const string	DefTemplateIDAccountNumber 					= "DefTemplateIDAccountNumber";
			/// <summary>
			/// Labels of the ID and account number template, thirteen text items in this order; the
			/// PIN code item here is built as text, not as a Password item.
			/// </summary>
			public const string	DefItemIDAccountNumber_Account 				= "DefItemIDAccountNumber_Account";
			public const string	DefItemIDAccountNumber_Organization 		= "DefItemIDAccountNumber_Organization";
			public const string	DefItemIDAccountNumber_Group 				= "DefItemIDAccountNumber_Group";
			public const string	DefItemIDAccountNumber_Club 				= "DefItemIDAccountNumber_Club";
			public const string	DefItemIDAccountNumber_IDNumber 			= "DefItemIDAccountNumber_IDNumber";
			public const string	DefItemIDAccountNumber_PINCode 				= "DefItemIDAccountNumber_PINCode";
			public const string	DefItemIDAccountNumber_Name 				= "DefItemIDAccountNumber_Name";
			public const string	DefItemIDAccountNumber_Location 			= "DefItemIDAccountNumber_Location";
			public const string	DefItemIDAccountNumber_Hours 				= "DefItemIDAccountNumber_Hours";
			public const string	DefItemIDAccountNumber_Telephone 			= "DefItemIDAccountNumber_Telephone";
			public const string	DefItemIDAccountNumber_Expires 				= "DefItemIDAccountNumber_Expires";
			public const string	DefItemIDAccountNumber_Dues 				= "DefItemIDAccountNumber_Dues";
			public const string	DefItemIDAccountNumber_Rate 				= "DefItemIDAccountNumber_Rate";
			//------------
			public const string	DefTemplateDriverLicense 					= "DefTemplateDriverLicense";
			/// <summary>
			/// In the driver license template these come in declared order up to Country, then
			/// Restrictions, RenewalFee and RenewbyTelephone. Ticket and TicketDate are looked up
			/// three times each and given a suffix, giving six items: if Ticket's text were T and
			/// TicketDate's D, the tail would read T 1, D 1, T 2, D 2, T 3, D 3, for seventeen
			/// items in all.
			/// </summary>
			public const string	DefItemDriverLicense_NameOnCard 			= "DefItemDriverLicense_NameOnCard";
			public const string	DefItemDriverLicense_LicenseNo 				= "DefItemDriverLicense_LicenseNo";
			public const string	DefItemDriverLicense_DateIssue 				= "DefItemDriverLicense_DateIssue";
			public const string	DefItemDriverLicense_Expires 				= "DefItemDriverLicense_Expires";
			public const string	DefItemDriverLicense_Duplicate 				= "DefItemDriverLicense_Duplicate";
			public const string	DefItemDriverLicense_State 					= "DefItemDriverLicense_State";
			public const string	DefItemDriverLicense_CityCounty 			= "DefItemDriverLicense_CityCounty";
			public const string	DefItemDriverLicense_Country 				= "DefItemDriverLicense_Country";
			public const string	DefItemDriverLicense_RenewalFee				= "DefItemDriverLicense_RenewalFee";
			public const string	DefItemDriverLicense_RenewbyTelephone 		= "DefItemDriverLicense_RenewbyTelephone";
			public const string	DefItemDriverLicense_Restrictions 			= "DefItemDriverLicense_Restrictions";
			public const string	DefItemDriverLicense_Ticket 				= "DefItemDriverLicense_Ticket";
			public const string	DefItemDriverLicense_TicketDate 			= "DefItemDriverLicense_TicketDate";
			//------------
			public const string	DefTemplateVehicleProfile	 				= "DefTemplateVehicleProfile";
			/// <summary>
			/// The vehicle profile template uses Make, Model, Year, VIN_SerialNo, LicenseNo, TagNo,
			/// Insurance, PolicyNo, Expires, DealerTelephone and TowingTelephone, in that order.
			/// Its first four keys also open the vehicle maintenance template, and both templates
			/// use the icon name Car guard.
			/// </summary>
			public const string	DefItemVehicleProfile_Make 					= "DefItemVehicleProfile_Make";
			public const string	DefItemVehicleProfile_Model 				= "DefItemVehicleProfile_Model";
			public const string	DefItemVehicleProfile_Year 					= "DefItemVehicleProfile_Year";
			public const string	DefItemVehicleProfile_VIN_SerialNo 			= "DefItemVehicleProfile_VIN_SerialNo";
			public const string	DefItemVehicleProfile_LicenseNo 			= "DefItemVehicleProfile_LicenseNo";
			public const string	DefItemVehicleProfile_TagNo 				= "DefItemVehicleProfile_TagNo";
			public const string	DefItemVehicleProfile_Insurance 			= "DefItemVehicleProfile_Insurance";
			public const string	DefItemVehicleProfile_InsuranceAgent 		= "DefItemVehicleProfile_InsuranceAgent";
			public const string	DefItemVehicleProfile_AgentTelephone 		= "DefItemVehicleProfile_AgentTelephone";
			public const string	DefItemVehicleProfile_PolicyNo 				= "DefItemVehicleProfile_PolicyNo";
			public const string	DefItemVehicleProfile_Expires 				= "DefItemVehicleProfile_Expires";
			public const string	DefItemVehicleProfile_DealerTelephone 		= "DefItemVehicleProfile_DealerTelephone";
			public const string	DefItemVehicleProfile_TowingTelephone 		= "DefItemVehicleProfile_TowingTelephone";
			//------------
			public const string	DefTemplateVehicleMaintenance 				= "DefTemplateVehicleMaintenance";
			/// <summary>
			/// The maintenance template's own nine items, appended after the four shared vehicle
			/// profile items for thirteen items in all.
			/// </summary>
			public const string	DefItemVehicleMaintenance_Enginesize 		= "DefItemVehicleMaintenance_Enginesize";
			public const string	DefItemVehicleMaintenance_Cylinders 		= "DefItemVehicleMaintenance_Cylinders";
			public const string	DefItemVehicleMaintenance_OilType 			= "DefItemVehicleMaintenance_OilType";
			public const string	DefItemVehicleMaintenance_OilCapacity 		= "DefItemVehicleMaintenance_OilCapacity";
			public const string	DefItemVehicleMaintenance_AirFilter 		= "DefItemVehicleMaintenance_AirFilter";
			public const string	DefItemVehicleMaintenance_TireType 			= "DefItemVehicleMaintenance_TireType";
			public const string	DefItemVehicleMaintenance_TireSize	 		= "DefItemVehicleMaintenance_TireSize";
			public const string	DefItemVehicleMaintenance_TirePreasure 		= "DefItemVehicleMaintenance_TirePreasure";
			public const string	DefItemVehicleMaintenance_LastOilChange 	= "DefItemVehicleMaintenance_LastOilChange";
			//------------
			public const string	DefTemplateInsurancePolicy 					= "DefTemplateInsurancePolicy";
			/// <summary>
			/// Labels of the insurance policy template, fourteen text items in the declared order;
			/// it shares the icon name contract_32 with the warranty template.
			/// </summary>
			public const string	DefItemInsurancePolicy_InsCompany 			= "DefItemInsurancePolicy_InsCompany";
			public const string	DefItemInsurancePolicy_PolicyType 			= "DefItemInsurancePolicy_PolicyType";
			public const string	DefItemInsurancePolicy_PolicyNumber 		= "DefItemInsurancePolicy_PolicyNumber";
			public const string	DefItemInsurancePolicy_Agent 				= "DefItemInsurancePolicy_Agent";
			public const string	DefItemInsurancePolicy_AgentTel 			= "DefItemInsurancePolicy_AgentTel";
			public const string	DefItemInsurancePolicy_EffectiveDate 		= "DefItemInsurancePolicy_EffectiveDate";
			public const string	DefItemInsurancePolicy_ExpirationDate 		= "DefItemInsurancePolicy_ExpirationDate";
			public const string	DefItemInsurancePolicy_Covered 				= "DefItemInsurancePolicy_Covered";
			public const string	DefItemInsurancePolicy_NotCovered 			= "DefItemInsurancePolicy_NotCovered";
			public const string	DefItemInsurancePolicy_Limits 				= "DefItemInsurancePolicy_Limits";
			public const string	DefItemInsurancePolicy_Deductible 			= "DefItemInsurancePolicy_Deductible";
			public const string	DefItemInsurancePolicy_CostRate 			= "DefItemInsurancePolicy_CostRate";
			public const string	DefItemInsurancePolicy_EmergTelephone 		= "DefItemInsurancePolicy_EmergTelephone";
			public const string	DefItemInsurancePolicy_OfficeLocation 		= "DefItemInsurancePolicy_OfficeLocation";
			//------------
			public const string	DefTemplateISP 								= "DefTemplateISP";
			/// <summary>
			/// The ISP template uses all fifteen of these keys in declared order, and its password
			/// is the one item built as a Password item.
			/// </summary>
			public const string	DefItemISP_Provider							= "DefItemISP_Provider";
			public const string	DefItemISP_MyEmail 							= "DefItemISP_MyEmail";
			public const string	DefItemISP_Login 							= "DefItemISP_Login";
			public const string	DefItemISP_Password 						= "DefItemISP_Password";
			public const string	DefItemISP_DialupTelephone					= "DefItemISP_DialupTelephone";
			public const string	DefItemISP_TollFreeTelephone 				= "DefItemISP_TollFreeTelephone";
			public const string	DefItemISP_TechSupport 						= "DefItemISP_TechSupport";
			public const string	DefItemISP_TechWebPage 						= "DefItemISP_TechWebPage";
			public const string	DefItemISP_Netmask 							= "DefItemISP_Netmask";
			public const string	DefItemISP_PrimatyDNS 						= "DefItemISP_PrimatyDNS";
			public const string	DefItemISP_SecondaryDNS 					= "DefItemISP_SecondaryDNS";
			public const string	DefItemISP_POPmail 							= "DefItemISP_POPmail";
			public const string	DefItemISP_SMTPmail 						= "DefItemISP_SMTPmail";
			public const string	DefItemISP_HomePage 						= "DefItemISP_HomePage";
			public const string	DefItemISP_BillingInfo 						= "DefItemISP_BillingInfo";
			//------------
			public const string	DefTemplateLockCombination 					= "DefTemplateLockCombination";
			/// <summary>
			/// Labels of the lock combination template, five items; the combination is built as a
			/// Password item, the others as text.
			/// </summary>
			public const string	DefItemLockCombination_WhereUsed 			= "DefItemLockCombination_WhereUsed";
			public const string	DefItemLockCombination_Combination 			= "DefItemLockCombination_Combination";
			public const string	DefItemLockCombination_Make 				= "DefItemLockCombination_Make";
			public const string	DefItemLockCombination_SerialNo 			= "DefItemLockCombination_SerialNo";
			public const string	DefItemLockCombination_Type 				= "DefItemLockCombination_Type";
			//------------
			public const string	DefTemplateOnlineShopAcct 					= "DefTemplateOnlineShopAcct";
			/// <summary>
			/// Labels of the online shopping template, six items with the password as a Password
			/// item. WebSite, UserID, Password, SupportTelephone and SupportEmail are reused by the
			/// online account template, and Password, SupportTelephone and SupportEmail by the
			/// password template.
			/// </summary>
			public const string	DefItemOnlineShopAcct_WebSite 				= "DefItemOnlineShopAcct_WebSite";
			public const string	DefItemOnlineShopAcct_UserID 				= "DefItemOnlineShopAcct_UserID";
			public const string	DefItemOnlineShopAcct_Password 				= "DefItemOnlineShopAcct_Password";
			public const string	DefItemOnlineShopAcct_CreditCard 			= "DefItemOnlineShopAcct_CreditCard";
			public const string	DefItemOnlineShopAcct_SupportTelephone		= "DefItemOnlineShopAcct_SupportTelephone";
			public const string	DefItemOnlineShopAcct_SupportEmail 			= "DefItemOnlineShopAcct_SupportEmail";
			//------------
			public const string	DefTemplateOnlineAcct 						= "DefTemplateOnlineAcct";
			/// <summary>
			/// The online account template matches the shopping template except that this note item
			/// takes the fourth place instead of the credit card; the passport template also uses
			/// it.
			/// </summary>
			public const string	DefItem_Note 								= "DefItem_Note";
			//------------
			public const string	DefTemplatePassword 						= "DefTemplatePassword";
			/// <summary>
			/// The password template holds UserID, the shopping template's Password key as a
			/// Password item, System, WebSite, Network, the two support keys and Expires, eight
			/// items. DefItem_UserID is also used by the stock investment template.
			/// </summary>
			public const string	DefItem_UserID 								= "DefItem_UserID";
			/// <summary>
			/// This key is not part of the password template; the stock investment and voice mail
			/// code templates use it, both as a Password item.
			/// </summary>
			public const string	DefItem_Password							= "DefItem_Password";
			public const string	DefItem_System								= "DefItem_System";
			/// <summary>
			/// Shared web site label, used by the password, prescription card, software license and
			/// stock investment templates.
			/// </summary>
			public const string	DefItem_WebSite				 				= "DefItem_WebSite";
			public const string	DefItem_Network								= "DefItem_Network";
			public const string	DefItem_Expires								= "DefItem_Expires";
			//------------
			public const string	DefTemplateSSC								= "DefTemplateSSC";
			/// <summary>
			/// These values start with DefItemSSN_ while the constant names start with DefItemSSC_;
			/// the lookup uses the value, so the resource entries carry the DefItemSSN_ form. Both
			/// items of this two-item template are text.
			/// </summary>
			public const string	DefItemSSC_NameOnCard						= "DefItemSSN_NameOnCard";
			public const string	DefItemSSC_SSN								= "DefItemSSN_SSN";
			//------------
			public const string	DefTemplatePassport							= "DefTemplatePassport";
			/// <summary>
			/// The passport template uses PassportType through Authority in declared order, then
			/// DefItem_Note, the credit card IfLostCall key and AdditionalPages, seventeen items.
			/// The passport number is its one Password item.
			/// </summary>
			public const string	DefItemPassport_PassportType				= "DefItemPassport_PassportType";
			public const string	DefItemPassport_Country						= "DefItemPassport_Country";
			public const string	DefItemPassport_CountryCode					= "DefItemPassport_CountryCode";
			public const string	DefItemPassport_Number						= "DefItemPassport_Number";
			public const string	DefItemPassport_Surname						= "DefItemPassport_Surname";
			public const string	DefItemPassport_GivenNames					= "DefItemPassport_GivenNames";
			public const string	DefItemPassport_Nationality					= "DefItemPassport_Nationality";
			public const string	DefItemPassport_DateOfBirth					= "DefItemPassport_DateOfBirth";
			public const string	DefItemPassport_NumberOfChildren			= "DefItemPassport_NumberOfChildren";
			public const string	DefItemPassport_Sex							= "DefItemPassport_Sex";
			public const string	DefItemPassport_Birthplace					= "DefItemPassport_Birthplace";
			public const string	DefItemPassport_IssueDate					= "DefItemPassport_IssueDate";
			public const string	DefItemPassport_Expires						= "DefItemPassport_Expires";
			public const string	DefItemPassport_Authority					= "DefItemPassport_Authority";
			public const string	DefItemPassport_Replacements				= "DefItemPassport_Replacements";
			public const string	DefItemPassport_AdditionalPages				= "DefItemPassport_AdditionalPages";
			//------------
			public const string	DefTemplateHealthInsurance					= "DefTemplateHealthInsurance";
			/// <summary>
			/// The health insurance template places IDNumber second, then Group, Underwriter,
			/// Telephone, Names, the four visit co-pays, NetworkCoIns, DrugsCoPay, Pharmacy and
			/// PharmacyTel, fourteen text items. IDNumber is reused by the prescription card
			/// template, Pharmacy and PharmacyTel by the prescription template.
			/// </summary>
			public const string	DefItemHealthInsurance_Type					= "DefItemHealthInsurance_Type";
			public const string	DefItemHealthInsurance_Group				= "DefItemHealthInsurance_Group";
			public const string	DefItemHealthInsurance_Underwriter			= "DefItemHealthInsurance_Underwriter";
			public const string	DefItemHealthInsurance_Telephone			= "DefItemHealthInsurance_Telephone";
			public const string	DefItemHealthInsurance_Names				= "DefItemHealthInsurance_Names";
			public const string	DefItemHealthInsurance_IDNumber				= "DefItemHealthInsurance_IDNumber";
			public const string	DefItemHealthInsurance_VisitCoPay_PCP		= "DefItemHealthInsurance_VisitCoPay_PCP";
			public const string	DefItemHealthInsurance_DrugsCoPay			= "DefItemHealthInsurance_DrugsCoPay";
			public const string	DefItemHealthInsurance_Pharmacy				= "DefItemHealthInsurance_Pharmacy";
			public const string	DefItemHealthInsurance_PharmacyTel			= "DefItemHealthInsurance_PharmacyTel";
			public const string	DefItemHealthInsurance_VisitCoPay_Specialist= "DefItemHealthInsurance_VisitCoPay_Specialist";
			public const string	DefItemHealthInsurance_VisitCoPay_ER		= "DefItemHealthInsurance_VisitCoPay_ER";
			public const string	DefItemHealthInsurance_VisitCoPay_UrgCare	= "DefItemHealthInsurance_VisitCoPay_UrgCare";
			public const string	DefItemHealthInsurance_NetworkCoIns			= "DefItemHealthInsurance_NetworkCoIns";
			//------------
			public const string	DefTemplatePrescription						= "DefTemplatePrescription";
			/// <summary>
			/// The prescription template has sixteen text items: these keys, the three shared
			/// DefItem_ amount, frequency and duration keys, DefItem_Doctor, the two pharmacy keys
			/// and DefItem_CoPay, ending with SideEffects. It shares the icon name First-aid with
			/// the prescription card template.
			/// </summary>
			public const string	DefItemPrescription_Patient					= "DefItemPrescription_Patient";
			public const string	DefItemPrescription_Disorder				= "DefItemPrescription_Disorder";
			public const string	DefItemPrescription_Medication				= "DefItemPrescription_Medication";
			public const string	DefItemPrescription_Generic					= "DefItemPrescription_Generic";
			public const string	DefItemPrescription_PrescriptionNo			= "DefItemPrescription_PrescriptionNo";
			public const string	DefItem_Amount								= "DefItem_Amount";
			public const string	DefItem_Frequency							= "DefItem_Frequency";
			public const string	DefItem_Duration							= "DefItem_Duration";
			public const string	DefItemPrescription_RefillNo				= "DefItemPrescription_RefillNo";
			public const string	DefItemPrescription_LastPurchase			= "DefItemPrescription_LastPurchase";
			public const string	DefItem_Doctor								= "DefItem_Doctor";
			public const string	DefItemPrescription_DoctorTel				= "DefItemPrescription_DoctorTel";
			public const string	DefItem_Cost								= "DefItem_Cost";
			public const string	DefItem_CoPay								= "DefItem_CoPay";
			public const string	DefItemPrescription_SideEffects				= "DefItemPrescription_SideEffects";
			//------------
			public const string	DefTemplatePrescriptionCard					= "DefTemplatePrescriptionCard";
			/// <summary>
			/// The prescription card template has ten text items: NameOnCard, RxBin and RxGrp, the
			/// calling card Issuer key, the health insurance IDNumber key, the three brand and
			/// generic keys, DefItem_WebSite and MemberServicesPhone last.
			/// </summary>
			public const string	DefItemPrescriptionCard_NameOnCard			= "DefItemPrescriptionCard_NameOnCard";
			public const string	DefItemPrescriptionCard_RxBin				= "DefItemPrescriptionCard_RxBin";
			public const string	DefItemPrescriptionCard_RxGrp				= "DefItemPrescriptionCard_RxGrp";
			public const string	DefItemPrescriptionCard_Generic				= "DefItemPrescriptionCard_Generic";
			public const string	DefItemPrescriptionCard_PreferredBrand		= "DefItemPrescriptionCard_PreferredBrand";
			public const string	DefItemPrescriptionCard_NonPreferredBrand	= "DefItemPrescriptionCard_NonPreferredBrand";
			public const string	DefItemPrescriptionCard_MemberServicesPhone	= "DefItemPrescriptionCard_MemberServicesPhone";
			//------------
			public const string	DefTemplateSecuritySystem					= "DefTemplateSecuritySystem";
			/// <summary>
			/// Labels of the security system template, eight items; Deactivate, Activate and
			/// CancelAlarm are built as Password items, while InstantAlarm and the location and
			/// telephone items are text.
			/// </summary>
			public const string	DefItemSecSystem_Location					= "DefItemSecSystem_Location";
			public const string	DefItemSecSystem_Deactivate					= "DefItemSecSystem_Deactivate";
			public const string	DefItemSecSystem_Activate					= "DefItemSecSystem_Activate";
			public const string	DefItemSecSystem_InstantAlarm				= "DefItemSecSystem_InstantAlarm";
			public const string	DefItemSecSystem_CancelAlarm				= "DefItemSecSystem_CancelAlarm";
			public const string	DefItemSecSystem_SecurityTelephone			= "DefItemSecSystem_SecurityTelephone";
			public const string	DefItemSecSystem_ContactTelephone			= "DefItemSecSystem_ContactTelephone";
			public const string	DefItemSecSystem_PoliceTelephone			= "DefItemSecSystem_PoliceTelephone";
			//------------
			public const string	DefTemplateSoftLicense_Key					= "DefTemplateSoftLicense_Key";
			/// <summary>
			/// The software license template has twelve items: these keys in order, with
			/// DefItem_WebSite inserted after Publisher. The key code is its one Password item.
			/// </summary>
			public const string	DefItemSoftLicKey_SoftwareTitle				= "DefItemSoftLicKey_SoftwareTitle";
			public const string	DefItemSoftLicKey_KeyCode					= "DefItemSoftLicKey_KeyCode";
			public const string	DefItemSoftLicKey_Version					= "DefItemSoftLicKey_Version";
			public const string	DefItemSoftLicKey_ProductID					= "DefItemSoftLicKey_ProductID";
			public const string	DefItemSoftLicKey_Users						= "DefItemSoftLicKey_Users";
			public const string	DefItemSoftLicKey_Publisher					= "DefItemSoftLicKey_Publisher";
			public const string	DefItemSoftLicKey_SalesTelephone			= "DefItemSoftLicKey_SalesTelephone";
			public const string	DefItemSoftLicKey_Support					= "DefItemSoftLicKey_Support";
			public const string	DefItemSoftLicKey_SalesPerson				= "DefItemSoftLicKey_SalesPerson";
			public const string	DefItemSoftLicKey_PurchaseDate				= "DefItemSoftLicKey_PurchaseDate";
			public const string	DefItemSoftLicKey_OrderNo					= "DefItemSoftLicKey_OrderNo";
			//------------
			public const string	DefTemplateStockInvestment 					= "DefTemplateStockInvestment";
			/// <summary>
			/// The stock investment template has fourteen items; after BrokerTelephone it inserts
			/// DefItem_WebSite, DefItem_AccountNo, DefItem_UserID and DefItem_Password. Both the
			/// password and the investment amount are built as Password items.
			/// </summary>
			public const string	DefItemStockInvestment_Investment 			= "DefItemStockInvestment_Investment";
			public const string	DefItemStockInvestment_Symbol 				= "DefItemStockInvestment_Symbol";
			public const string	DefItemStockInvestment_Market				= "DefItemStockInvestment_Market";
			public const string	DefItemStockInvestment_Broker 				= "DefItemStockInvestment_Broker";
			public const string	DefItemStockInvestment_BrokerTelephone		= "DefItemStockInvestment_BrokerTelephone";
			public const string	DefItem_AccountNo							= "DefItem_AccountNo";
			public const string	DefItemStockInvestment_AccountInfoTel		= "DefItemStockInvestment_AccountInfoTel";
			public const string	DefItemStockInvestment_InvestmentAmount		= "DefItemStockInvestment_InvestmentAmount";
			public const string	DefItemStockInvestment_SharedPrice			= "DefItemStockInvestment_SharedPrice";
			public const string	DefItemStockInvestment_AutoTrans			= "DefItemStockInvestment_AutoTrans";
			public const string	DefItemStockInvestment_TransferFrequency	= "DefItemStockInvestment_TransferFrequency";
			//------------
			public const string	DefTemplateVoiceMailCodes 					= "DefTemplateVoiceMailCodes";
			/// <summary>
			/// The voice mail template starts with AccessNo, MailboxNo and DefItem_Password as a
			/// Password item, then the sixteen command code keys from CallSender to PrevMessage in
			/// declared order, nineteen items in all, the codes as text.
			/// </summary>
			public const string	DefItemVoiceMailCodes_AccessNo 				= "DefItemVoiceMailCodes_AccessNo";
			public const string	DefItemVoiceMailCodes_MailboxNo 			= "DefItemVoiceMailCodes_MailboxNo";
			public const string	DefItemVoiceMailCodes_CallSender 			= "DefItemVoiceMailCodes_CallSender";
			public const string	DefItemVoiceMailCodes_ChangePassword 		= "DefItemVoiceMailCodes_ChangePassword";
			public const string	DefItemVoiceMailCodes_Delete 				= "DefItemVoiceMailCodes_Delete";
			public const string	DefItemVoiceMailCodes_DeleteAll 			= "DefItemVoiceMailCodes_DeleteAll";
			public const string	DefItemVoiceMailCodes_Disable 				= "DefItemVoiceMailCodes_Disable";
			public const string	DefItemVoiceMailCodes_Enable 				= "DefItemVoiceMailCodes_Enable";
			public const string	DefItemVoiceMailCodes_EndRecording			= "DefItemVoiceMailCodes_EndRecording";
			public const string	DefItemVoiceMailCodes_Exit			 		= "DefItemVoiceMailCodes_Exit";
			public const string	DefItemVoiceMailCodes_Forward				= "DefItemVoiceMailCodes_Forward";
			public const string	DefItemVoiceMailCodes_Help					= "DefItemVoiceMailCodes_Help";
			public const string	DefItemVoiceMailCodes_NextMessage			= "DefItemVoiceMailCodes_NextMessage";
			public const string	DefItemVoiceMailCodes_Pause					= "DefItemVoiceMailCodes_Pause";
			public const string	DefItemVoiceMailCodes_Play					= "DefItemVoiceMailCodes_Play";
			public const string	DefItemVoiceMailCodes_PlayAnnouncement		= "DefItemVoiceMailCodes_PlayAnnouncement";
			public const string	DefItemVoiceMailCodes_PlayNew				= "DefItemVoiceMailCodes_PlayNew";
			public const string	DefItemVoiceMailCodes_PrevMessage			= "DefItemVoiceMailCodes_PrevMessage";
			//------------
			public const string	DefTemplateWarranty 						= "DefTemplateWarranty";
			/// <summary>
			/// The warranty template has twelve text items: Product, DefItem_Make, Brand,
			/// DefItem_Model, DefItem_SerialNo, PurchaseOn, DefItem_From, Period, ExtensionPeriod,
			/// Coverage, ReplacementCharge and the shared service telephone key.
			/// </summary>
			public const string	DefItemWarranty_Product 					= "DefItemWarranty_Product";
			public const string	DefItem_Make 								= "DefItem_Make";
			public const string	DefItemWarranty_Brand 						= "DefItemWarranty_Brand";
			public const string	DefItem_Model 								= "DefItem_Model";
			public const string	DefItem_SerialNo							= "DefItem_SerialNo";
			public const string	DefItemWarranty_PurchaseOn					= "DefItemWarranty_PurchaseOn";
			public const string	DefItem_From								= "DefItem_From";
			public const string	DefItemWarranty_Period						= "DefItemWarranty_Period";
			public const string	DefItemWarranty_ExtensionPeriod 			= "DefItemWarranty_ExtensionPeriod";
			public const string	DefItemWarranty_Coverage					= "DefItemWarranty_Coverage";
			public const string	DefItemWarranty_ReplacementCharge			= "DefItemWarranty_ReplacementCharge";
			public const string	DefItemWarranty_ = "";
			//------------
			public const string	DefTemplateContactPersonal					= "DefTemplateContactPersonal";
			/// <summary>
			/// Labels of the personal contact template, nine text items in this order, looked up
			/// through GetString like the job contact keys.
			/// </summary>
			public const string	DefItemContactPersonal_FirstName			= "DefItemContactPersonal_FirstName";
			public const string	DefItemContactPersonal_LastName				= "DefItemContactPersonal_LastName";
			public const string	DefItemContactPersonal_HomeTelephone		= "DefItemContactPersonal_HomeTelephone";
			public const string	DefItemContactPersonal_MobileTelephone		= "DefItemContactPersonal_MobileTelephone";
			public const string	DefItemContactPersonal_Email				= "DefItemContactPersonal_Email";
			public const string	DefItemContactPersonal_HomeAddress			= "DefItemContactPersonal_HomeAddress";
			public const string	DefItemContactPersonal_HomeFAX				= "DefItemContactPersonal_HomeFAX";
			public const string	DefItemContactPersonal_Email2				= "DefItemContactPersonal_Email2";
			public const string	DefItemContactPersonal_Notes				= "DefItemContactPersonal_Notes";
			//------------
			public const string	DefTemplateTravelCarRental					= "DefTemplateTravelCarRental";
			/// <summary>
			/// The car rental template has nineteen items. DefItemAddress follows both the pickup
			/// time and the dropoff time, so the template holds two items with the same label, and
			/// DefItemInsurance follows the second one.
			/// </summary>
			public const string	DefItemTravelCarRental_RentalCo				= "DefItemTravelCarRental_RentalCo";
			public const string	DefItemTravelCarRental_ReservationNo		= "DefItemTravelCarRental_ReservationNo";
			public const string	DefItemTravelCarRental_CarType				= "DefItemTravelCarRental_CarType";
			public const string	DefItemTravelCarRental_ReservationTel		= "DefItemTravelCarRental_ReservationTel";
			public const string	DefItemTravelCarRental_AccountNo			= "DefItemTravelCarRental_AccountNo";
			public const string	DefItemTravelCarRental_Pickupat				= "DefItemTravelCarRental_Pickupat";
			public const string	DefItemTravelCarRental_Pickuptime			= "DefItemTravelCarRental_Pickuptime";
			public const string	DefItemAddress								= "DefItemAddress";
			public const string	DefItemTravelCarRental_Dropoffat			= "DefItemTravelCarRental_Dropoffat";
			public const string	DefItemTravelCarRental_Dropofftime			= "DefItemTravelCarRental_Dropofftime";
			public const string	DefItemInsurance							= "DefItemInsurance";
			public const string	DefItemTravelCarRental_Drivers				= "DefItemTravelCarRental_Drivers";
			public const string	DefItemTravelCarRental_RateDay				= "DefItemTravelCarRental_RateDay";
			public const string	DefItemTravelCarRental_TotalPrice			= "DefItemTravelCarRental_TotalPrice";
			public const string	DefItemTravelCarRental_Fuelpricegal			= "DefItemTravelCarRental_Fuelpricegal";
			public const string	DefItemTravelCarRental_Distancedriven		= "DefItemTravelCarRental_Distancedriven";
			public const string	DefItemTravelCarRental_Reimburse			= "DefItemTravelCarRental_Reimburse";
			public const string	DefItemTravelCarRental_Datereimburse		= "DefItemTravelCarRental_Datereimburse";
			//------------
			public const string	DefTemplateTravelFlight						= "DefTemplateTravelFlight";
			/// <summary>
			/// The flight template has twenty-two items. DefItemFrom and DefItemTo follow the date;
			/// Gatenumber appears twice, after the departure time and after the arrival time; and
			/// the car rental Reimburse and Datereimburse keys close the list.
			/// </summary>
			public const string	DefItemTravelFlight_Flightdate				= "DefItemTravelFlight_Flightdate";
			public const string	DefItemFrom									= "DefItemFrom";
			public const string	DefItemTo									= "DefItemTo";
			public const string	DefItemTravelFlight_Airline					= "DefItemTravelFlight_Airline";
			public const string	DefItemTravelFlight_FlightNo				= "DefItemTravelFlight_FlightNo";
			public const string	DefItemTravelFlight_E_ticketNo				= "DefItemTravelFlight_E_ticketNo";
			public const string	DefItemTravelFlight_ComfirmationNo			= "DefItemTravelFlight_ComfirmationNo";
			public const string	DefItemTravelFlight_Departsfrom				= "DefItemTravelFlight_Departsfrom";
			public const string	DefItemTravelFlight_Departtime				= "DefItemTravelFlight_Departtime";
			public const string	DefItemTravelFlight_Gatenumber				= "DefItemTravelFlight_Gatenumber";
			public const string	DefItemTravelFlight_ArrivesAt				= "DefItemTravelFlight_ArrivesAt";
			public const string	DefItemTravelFlight_ArrivalTime				= "DefItemTravelFlight_ArrivalTime";
			public const string	DefItemTravelFlight_Bagpickup				= "DefItemTravelFlight_Bagpickup";
			public const string	DefItemTravelFlight_PlaneType				= "DefItemTravelFlight_PlaneType";
			public const string	DefItemTravelFlight_SeatNumber				= "DefItemTravelFlight_SeatNumber";
			public const string	DefItemTravelFlight_AirlineTel				= "DefItemTravelFlight_AirlineTel";
			public const string	DefItemTravelFlight_LostBagsTel				= "DefItemTravelFlight_LostBagsTel";
			public const string	DefItemTravelFlight_TotalMiles				= "DefItemTravelFlight_TotalMiles";
			public const string	DefItemTravelFlight_FlightTime				= "DefItemTravelFlight_FlightTime";

		}	// end of Const
		
		#region DefaultTemplates
		/// <summary>
		/// Item kinds for template fields. WriteEncrypted stores the member's name and
		/// ReadEncrypted looks only for the name Password, so renaming Password would make saved
		/// Password items read back with whatever type TmplteItem's parameterless constructor
		/// gives.
		/// </summary>
		public enum enumItemTypes {
			text = 0,
			Password = 1
		}

		/// <summary>
		/// One field definition of a default template: its localized label and whether it is a
		/// Password item. CreateTemplate copies both into a new TmplteItem, so edits to a
		/// CardTemplate's items do not reach DefTemplates.
		/// </summary>
		public struct structTempItem {
			public string				Name;
			public enumItemTypes 	ItemType;

			/// <summary>
			/// One-argument form used for most items; the type is set to text.
			/// </summary>
			public structTempItem(string name) {
				Name = name;
				ItemType = enumItemTypes.text;
			}

			public structTempItem(string name, enumItemTypes itemType) {
				Name = name;
				ItemType = itemType;
			}
		}	// end structTempItem

		/// <summary>
		/// One default template definition: the localized name, an icon name used as given and not
		/// localized, and the item array in display order. Copying the struct copies the array
		/// reference, not the items.
		/// </summary>
		public struct structTemplate {
			public string				TempName;
			public string				TempIconName;
			public structTempItem[]	TempItems;

			public structTemplate(string tempName, string tempIconName, structTempItem[] tempItems) {
				TempName = tempName;
				TempIconName = tempIconName;
				TempItems = tempItems;
			}
		}	// end structTemplate

		/// <summary>
		/// This method gets called from OnCultureChanged and from ctor
		/// </summary>
		private void IniDefTemplates() {
			// Rebuilds the whole array in one assignment, so the set of defaults, their order and
			// every label reflect the resource lookups made during this call;
			// CreateDefaultTemplates adds the defaults to the list in this array order. Icon names
			// are literal strings and stay the same across languages, and only items passed
			// enumItemTypes.Password become Password items; every other item is text.
			DefTemplates = 
				new structTemplate[] {
                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateBankAccount), "check_32",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_Bank)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_AcctNo), enumItemTypes.Password), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_PasswordPIN), enumItemTypes.Password),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_AccountType)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_RoutingNumber)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_OnlineUserID)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_OnlinePassword), enumItemTypes.Password),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_WebSite)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_BranchCode)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_SortCode)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_BankTelephone)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_AcctInfoTel)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_BranchHours)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_MinBalance)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_IBAN)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemBankAccount_SwiftCode))}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateCallingCard), "Phone",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_AccessNo)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_CardNo)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_Issuer)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_Company)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_CardHolder)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_PINCode)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_IfLostCall)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_RatePerMin)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_Expires)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_AssistanceNo))}),

                new structTemplate(ResourceManager.Instance.GetString(Const.DefTemplateContactJob), "Engineer",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_JobTitle)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_FirstName)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_LastName)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_Department)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_Company)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_WorkTelephone)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_Email)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_WorkAddress)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_OfficeLocation)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_HomeTelephone)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_MobileTelephone)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_WorkFAX)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_HomeFAX)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_PersonalEmail)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_Assistant)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_AssistantTelephone)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_HomeAddress)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactJob_Notes))}),

                new structTemplate(ResourceManager.Instance.GetString(Const.DefTemplateContactPersonal), "User",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_FirstName)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_LastName)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_HomeTelephone)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_MobileTelephone)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_Email)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_HomeAddress)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_HomeFAX)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_Email2)),
                        new structTempItem(ResourceManager.Instance.GetString(Const.DefItemContactPersonal_Notes))}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateCreditCard), "VISA card",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Issuer)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Number), enumItemTypes.Password),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Expires)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_CVV)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_PIN)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_WebSite)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_UserID)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Password), enumItemTypes.Password), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_CardHolder)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Company)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_IfLostCall)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_AcctInfoTel)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_ServiceTelephone)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_SendPaymentAddress)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_PaymentDue)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_InterestRate)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Email)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Notes))}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateCreditCardMasterCard), "mastercard_32",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Issuer)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Number), enumItemTypes.Password),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Expires)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_CVV)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_PIN)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_WebSite)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_UserID)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Password), enumItemTypes.Password), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_CardHolder)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Company)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_IfLostCall)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_AcctInfoTel)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_ServiceTelephone)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_SendPaymentAddress)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_PaymentDue)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_InterestRate)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Email)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_Notes))}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateEmergencyNumbers), "Ambulance car",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Police)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Fire)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Hospital)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Ambulance)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Doctor)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Poison)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Veterinarian)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_Dentist)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_GasCompany)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_ElectricityCompany)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_PhoneCompany)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemEmergencyNumbers_TowingCompany))}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateHomeServices), "Telephone receiver",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_AirConditioning)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_BabySitter)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_CleaningService)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Handyman)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Landlord)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_LawnCare)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_CableTV)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Appliances)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Electrician)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Gas)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Painting)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Plumber)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Roofing)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Sewer)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Telephone)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Water)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHomeServices_Trees))}),
                
                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateIDAccountNumber), "execute_32",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Account)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Organization)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Group)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Club)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_IDNumber)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_PINCode)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Name)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Location)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Hours)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Telephone)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Expires)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Dues)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemIDAccountNumber_Rate)), 
                        }),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateDriverLicense), "Programmer",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_NameOnCard)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_LicenseNo)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_DateIssue)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Expires)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Duplicate)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_State)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_CityCounty)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Country)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Restrictions)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_RenewalFee)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_RenewbyTelephone)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Ticket) + " 1"), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_TicketDate) + " 1"), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Ticket) + " 2"), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_TicketDate) + " 2"), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_Ticket) + " 3"), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemDriverLicense_TicketDate) + " 3")}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateVehicleProfile), "Car guard",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Make)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Model)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Year)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_VIN_SerialNo)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_LicenseNo)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_TagNo)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Insurance)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_PolicyNo)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Expires)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_DealerTelephone)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_TowingTelephone))}),

                new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateVehicleMaintenance), "Car guard",
                    new structTempItem[] {
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Make)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Model)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_Year)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleProfile_VIN_SerialNo)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_Enginesize)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_Cylinders)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_OilType)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_OilCapacity)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_AirFilter)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_TireType)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_TireSize)),
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_TirePreasure)), 
                        new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVehicleMaintenance_LastOilChange))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateInsurancePolicy), "contract_32",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_InsCompany)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_PolicyType)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_PolicyNumber)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_Agent)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_AgentTel)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_EffectiveDate)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_ExpirationDate)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_Covered)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_NotCovered)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_Limits)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_Deductible)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_CostRate)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_EmergTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurancePolicy_OfficeLocation))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateISP), "Internet access",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_Provider)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_MyEmail)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_Login)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_Password), enumItemTypes.Password),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_DialupTelephone)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_TollFreeTelephone)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_TechSupport)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_TechWebPage)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_Netmask)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_PrimatyDNS)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_SecondaryDNS)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_POPmail)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_SMTPmail)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_HomePage)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemISP_BillingInfo))}),
				
				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateLockCombination), "Lock",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemLockCombination_WhereUsed)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemLockCombination_Combination), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemLockCombination_Make)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemLockCombination_SerialNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemLockCombination_Type))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateOnlineShopAcct), "shopping_cart_32",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_WebSite)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_UserID)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_Password), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_CreditCard)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_SupportTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_SupportEmail))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateOnlineAcct), "Earth",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_WebSite)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_UserID)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_Password), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Note)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_SupportTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_SupportEmail))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplatePassword), "Login",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_UserID)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_Password), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_System)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_WebSite)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Network)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_SupportTelephone)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemOnlineShopAcct_SupportEmail)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Expires))}),
				
				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateSSC), "Programmer",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSSC_NameOnCard)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSSC_SSN)),
					}),
				
				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplatePassport), "passport",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_PassportType)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Country)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_CountryCode)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Number), enumItemTypes.Password),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Surname)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_GivenNames)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Nationality)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_DateOfBirth)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_NumberOfChildren)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Sex)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Birthplace)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_IssueDate)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Expires)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_Authority)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Note)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCreditCard_IfLostCall)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPassport_AdditionalPages))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateHealthInsurance), "Stethoscope",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Type)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_IDNumber)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Group)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Underwriter)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Telephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Names)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_VisitCoPay_PCP)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_VisitCoPay_Specialist)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_VisitCoPay_ER)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_VisitCoPay_UrgCare)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_NetworkCoIns)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_DrugsCoPay)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Pharmacy)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_PharmacyTel))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplatePrescription), "First-aid",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_Patient)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_Disorder)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_Medication)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_Generic)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_PrescriptionNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Amount)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Frequency)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Duration)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_RefillNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_LastPurchase)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Doctor)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_DoctorTel)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_Pharmacy)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_PharmacyTel)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_CoPay)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescription_SideEffects))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplatePrescriptionCard), "First-aid",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_NameOnCard)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_RxBin)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_RxGrp)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemCallingCard_Issuer)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemHealthInsurance_IDNumber)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_Generic)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_PreferredBrand)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_NonPreferredBrand)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_WebSite)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemPrescriptionCard_MemberServicesPhone))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateSecuritySystem), "Security guard",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_Location)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_Deactivate), enumItemTypes.Password),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_Activate), enumItemTypes.Password),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_InstantAlarm)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_CancelAlarm), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_SecurityTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_ContactTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSecSystem_PoliceTelephone))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateSoftLicense_Key), "Locked CD",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_SoftwareTitle)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_KeyCode), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_Version)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_ProductID)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_Users)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_Publisher)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_WebSite)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_SalesTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_Support)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_SalesPerson)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_PurchaseDate)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemSoftLicKey_OrderNo))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateStockInvestment), "money_bag_ok_32",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_Investment)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_Symbol)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_Market)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_Broker)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_BrokerTelephone)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_WebSite)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_AccountNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_UserID)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Password), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_AccountInfoTel)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_InvestmentAmount), enumItemTypes.Password), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_SharedPrice)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_AutoTrans)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemStockInvestment_TransferFrequency))}),
				
				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateVoiceMailCodes), "Voice identification",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_AccessNo)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_MailboxNo)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Password), enumItemTypes.Password),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_CallSender)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_ChangePassword)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Delete)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_DeleteAll)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Disable)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Enable)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_EndRecording)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Exit)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Forward)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Help)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_NextMessage)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Pause)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_Play)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_PlayAnnouncement)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_PlayNew)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemVoiceMailCodes_PrevMessage))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateWarranty), "contract_32",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_Product)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Make)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_Brand)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_Model)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_SerialNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_PurchaseOn)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_From)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_Period)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_ExtensionPeriod)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_Coverage)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemWarranty_ReplacementCharge)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItem_ServiceTelephone))}),

				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateTravelCarRental), "Car key",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_RentalCo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_ReservationNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_CarType)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_ReservationTel)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_AccountNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Pickupat)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Pickuptime)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemAddress)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Dropoffat)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Dropofftime)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemAddress)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemInsurance)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Drivers)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_RateDay)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_TotalPrice)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Fuelpricegal)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Distancedriven)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Reimburse)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Datereimburse))}),


				new structTemplate(ResourceManager.Instance.MyGetString(Const.DefTemplateTravelFlight), "plane_32",
					new structTempItem[] {
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Flightdate)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemFrom)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Airline)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_FlightNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_E_ticketNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_ComfirmationNo)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Departsfrom)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Departtime)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Gatenumber)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_ArrivesAt)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_ArrivalTime)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Gatenumber)),						 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_Bagpickup)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_PlaneType)),
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_SeatNumber)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_AirlineTel)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_LostBagsTel)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_TotalMiles)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelFlight_FlightTime)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Reimburse)), 
						new structTempItem(ResourceManager.Instance.MyGetString(Const.DefItemTravelCarRental_Datereimburse))}),
			}; // end DefTemplates
		} // end add default templates

		/// <summary>
		/// Turns one DefTemplates entry into a CardTemplate, copying each item's label and type
		/// into a new TmplteItem in array order. Any exception during the copy, such as a null
		/// TempItems array, makes it return null instead of a partly filled template.
		/// </summary>
		CardTemplate CreateTemplate(string TemplateName, string IconName, structTempItem[] TempItems) {
			CardTemplate tmpl = new CardTemplate();
			try {
				tmpl.templateName = TemplateName;
				tmpl.IconName = IconName;
				// This flag is what WriteEncrypted checks to leave the template out of the file
				// and what MyTemplatesCount checks to leave it out of its count.
				tmpl.bDefTemplate = true;
				for (int i = 0; i < TempItems.Length; i++) {
					TmplteItem newItem = new TmplteItem(TempItems[i].Name, TempItems[i].ItemType);
					tmpl.ItemList.Add(newItem);
				}
			}
			catch (Exception) {
				return null;
			}	
			return tmpl;
		} // end Create Template

		/// <summary>
		/// Appends one CardTemplate per DefTemplates entry, in array order, to the end of
		/// _TemplateList. ReadEncrypted calls it right after clearing the list, so the defaults sit
		/// at the front ahead of every template read from the file. DefTemplates must already be
		/// built: on a null array the Length read throws.
		/// </summary>
		void CreateDefaultTemplates() {
			for (int i = 0; i < DefTemplates.Length; i++) {
				CardTemplate ct = CreateTemplate(DefTemplates[i].TempName, DefTemplates[i].TempIconName, DefTemplates[i].TempItems);
				_TemplateList.Add(ct);
			}
		} // end create default templates

		private static readonly structTempItem[] gcaDBFields = new structTempItem[] {
																new structTempItem(""),
																new structTempItem(""),
																new structTempItem("")};
		#endregion

		/// <summary>
		/// Both ReadEncrypted and WriteEncrypted pass this passphrase to EnhancedCrypto, so a file
		/// is decrypted with the same value it was encrypted with. Changing it means a file written
		/// before the change is read with a different passphrase, which ReadEncrypted treats as a
		/// failed read in its catch.
		/// </summary>
		private const string configPassphrase = "CONFIG_PASSPHRASE";
		/// <summary>
		/// Null until IniDefTemplates first runs; holds the localized default definitions that
		/// CreateDefaultTemplates turns into list entries, and is replaced as a whole on each
		/// culture change.
		/// </summary>
		private structTemplate[] DefTemplates;

		/// <summary>
		/// Holds the defaults first, in DefTemplates order, then user templates in file order, with
		/// any added later by SetValue at the end. The templates property hands out this same
		/// object, and CloseTemplates swaps in a new one.
		/// </summary>
		private System.Collections.ArrayList _TemplateList = new System.Collections.ArrayList();
		/// <summary>
		/// Set by the constructor from GetFilePath; the FilePath setter can point later reads,
		/// writes and RestoreDefaults at another file, but the constructor's own read has already
		/// used the original path.
		/// </summary>
		private string			_filePath 	= "";
		private string			_fileIVPath = "";
		/// <summary>
		/// Within this class SetValue is the one method that checks this flag before writing;
		/// DeleteTemplate writes whatever it holds. It starts false, so additions made through
		/// SetValue are not saved until the flag is set or WriteEncrypted is called.
		/// </summary>
		private bool			_autoWrite = false;

		#region Properties
		public bool AutoWrite { get { return _autoWrite; } set { _autoWrite = value; } }
		/// <summary>
		/// Setting the path does not reread; call ReadEncrypted afterwards to load templates from
		/// the new file.
		/// </summary>
		public string FilePath { get { return _filePath; } set { _filePath = value; } }
		/// <summary>
		/// Counts user templates by scanning the list for entries without the default flag.
		/// Example: the thirty defaults plus two templates read from the file make thirty-two
		/// entries, and this returns 2.
		/// </summary>
		public int	  MyTemplatesCount { 
			get {
				int	n = 0;
				for (int i = 0; i < _TemplateList.Count; i++) {
					CardTemplate tmpl = (CardTemplate)_TemplateList[i];
					if (!tmpl.bDefTemplate) n++;
				}
				return n;
			}
		}
		#endregion	// end Properties

		public CardTemplates() {
			// The ResourceManager singleton's event keeps a reference to this instance, so each
			// CardTemplates created stays subscribed and reloads its list on every culture change.
			ResourceManager.Instance.CultureChanged += new EventHandler(OnCultureChanged);
			// _filePath has to be set before ReadEncrypted, which tests for and opens that file.
			_filePath = GetFilePath();
			// Must come before ReadEncrypted: CreateDefaultTemplates, which it calls before its
			// try block, reads DefTemplates.Length, and that throws on a still-null array.
			IniDefTemplates();
			// also gets called from ctor
			ReadEncrypted();
		}	// end ctor
		
		/// <summary>
		/// Called when culture is changed
		/// </summary>
		protected void OnCultureChanged(object sender, EventArgs e) {
			// reinitialize structure with new language
			IniDefTemplates();
			// also gets called from OnCultureChanged
			ReadEncrypted();
		} // end OnCultureChanged


		//------------------
		// interface

		public System.Collections.ArrayList	templates {
			// Returns the live list, not a copy: entries added or removed through it change this
			// object's state at once but reach the file only when WriteEncrypted runs, and callers
			// cast the entries to CardTemplate.
			get {
				return _TemplateList;
			}
		}

		/// <summary>
		/// Returns the first template whose name matches ignoring case, or null when none does.
		/// Because defaults come first, if the file held a user template named like a default in
		/// the current language, this returns the default.
		/// </summary>
		public CardTemplate GetTemplate(string TemplateName) {
			for (int i = 0; i < _TemplateList.Count; i++) {
				CardTemplate tmpl = (CardTemplate)_TemplateList[i];
				// string.Compare with ignoreCase true compares under the current culture, so names
				// that differ only in case, such as Bank and BANK, match.
				if (string.Compare(TemplateName, tmpl.templateName, true) == 0) {
					return tmpl;
				}
			}
			return null;
		} // end GetTemplate

		public bool NewTemplate(string TmpleName) {
			return false;
		} // end NewTemplate

		/// <summary>
		/// Adds ct when no template of that name exists, ignoring case, and returns true. When one
		/// exists, bReplace false leaves everything as it was and returns false; bReplace true
		/// removes the first same-named entry and appends ct at the end, so a replaced template
		/// moves to the back of the list.
		/// </summary>
		public bool SetValue(CardTemplate ct, bool bReplace) {
            if (!TemplateExists(ct.templateName)) {
				// it doesn't exist
				_TemplateList.Add(ct);
			}
			else {
				// DeleteTemplate saves the file as part of removing, before ct is added, so on
				// this path the file is written even when AutoWrite is false, and with AutoWrite
				// false it then holds neither the old nor the new version until the next
				// WriteEncrypted. With AutoWrite on, the write below runs a second time after ct
				// is added.
				if (bReplace) {
					// we replace it with new one
					DeleteTemplate(ct.templateName);
					_TemplateList.Add(ct);
				} else {
					return 	false;	// we can't replace it because it exists
				}
			} // else
			// Write encrypted
			if (_autoWrite) WriteEncrypted();
			return	true;
		} // end SetValue

		/// <summary>
		/// Checks the whole list, defaults included, ignoring case, so SetValue treats a user
		/// template named like a default in any casing as already present. An empty list, as after
		/// CloseTemplates, gives false.
		/// </summary>
		public bool	TemplateExists(string TemplateName) {
			for (int i = 0; i < _TemplateList.Count; i++) {
				CardTemplate tmpl = (CardTemplate)_TemplateList[i];
				if (string.Compare(tmpl.templateName, TemplateName, true) == 0) {
					return true;
				}
			}
			return false;
		} // end TemplateExists
		
		/// <summary>
		/// Reloads the list from scratch: clears it, re-adds the defaults, then, when the file
		/// exists, decrypts it into an XML string and appends one CardTemplate per Template element
		/// with its Item children in document order. A missing file leaves just the defaults.
		/// Templates held only in memory are dropped, so unsaved changes are lost when a culture
		/// change or RestoreDefaults runs this.
		/// </summary>
		public void	ReadEncrypted() {
			string				AppString;
			// Declared outside the try so that the catch and the finally can close it; it stays
			// null when the file is absent or when decryption fails before the reader is made.
			System.Xml.XmlTextReader	XmlReader = null;
			// Clearing first keeps repeated calls from piling up second copies of the defaults or
			// of templates read from the file.
			_TemplateList.Clear();		
			// always make sure default templates are there
            CreateDefaultTemplates();
			// and now add new ones if any			
			try {
				// No file, as on first run or after RestoreDefaults, skips all parsing and leaves
				// only the defaults in the list.
				if (System.IO.File.Exists(_filePath)) {
					// Throws for a file that can't be read now (locked, no access); the catch keeps it.
					System.IO.File.OpenRead(_filePath).Close();
					EnhancedCrypto ec = new EnhancedCrypto();
					// The whole file is decrypted into one string, and the XML below is parsed
					// from that string in memory.
					AppString = ec.ReadEncryptedDataFromFile(_filePath,configPassphrase);
					// This XmlTextReader constructor reads the string as a fragment of the given
					// node type, here a whole document, with no parser context.
					XmlReader = new System.Xml.XmlTextReader(AppString,XmlNodeType.Document, null);
					// With no resolver the reader fetches no external resource, such as a DTD,
					// that the decrypted text might name.
					XmlReader.XmlResolver = null;
					// A placeholder only; each Template element gets a fresh CardTemplate inside
					// the loop before this one is used.
					CardTemplate tmpl = new CardTemplate();
					// The outer scan passes over the configuration and appSettings wrappers and
					// any other nodes until the first non-empty Template start element; the inner
					// loops then consume the rest of the document, so this loop ends right after.
					while(XmlReader.Read()) {
						if (XmlReader.IsStartElement()) {
							// A self-closing Template element is skipped here. WriteEncrypted
							// writes each Template with an explicit end tag, so a saved template
							// with no items is still non-empty and is read.
							if (!XmlReader.IsEmptyElement) {
								if (XmlReader.Name == Const.TmpleNodeName) {
									// Each pass builds one template from a reader positioned on
									// its Template element. The pass either stops on the next
									// Template element and loops with the reader left there, or
									// reaches the end of the document and breaks.
									while (true) {
										// Reset for each template; set when the inner loop stopped
										// on another Template element rather than at the end of
										// the document.
										bool bNextTemplate = false;
										tmpl = new CardTemplate();
										// Attributes are read while the reader is still on the
										// Template element; after the Read below they would belong
										// to another node. A missing Name attribute gives a null
										// templateName.
										tmpl.templateName = XmlReader.GetAttribute("Name");
										string IconName = XmlReader.GetAttribute("Icon");
										// A missing Icon attribute leaves IconName as
										// CardTemplate's constructor set it. WriteEncrypted writes
										// Icon="" for a null icon, so such a template reads back
										// with an empty string, not null.
										if (IconName != null) tmpl.IconName = IconName;
                                        // Templates from the file are user templates, so
                                        // MyTemplatesCount counts them and WriteEncrypted writes
                                        // them back.
                                        tmpl.bDefTemplate = false;
										// Moves off the Template element so that the do-while
										// below does not see it again and take it for the next
										// template.
										XmlReader.Read();
										// Walks every following node to the end of the document.
										// End tags, whitespace and text are ignored; a Template
										// start element closes the current template, and each Item
										// start element adds one item to it.
										do  {
											if (XmlReader.IsStartElement()) {
												// The next template starts here: the finished one is
												// stored, and the continue below starts a new one
												// from this same reader position.
												if 	(XmlReader.Name == Const.TmpleNodeName) {								
													_TemplateList.Add(tmpl);
													// Tells the code after the do-while to start another
													// template; the break leaves the loop without
													// calling Read, so the reader stays on this Template
													// element.
													bNextTemplate = true;
													break;
												}
												else if (XmlReader.Name == Const.TmpleNodeItem) {
													TmplteItem tmpleItem = new TmplteItem();
													// The item label comes from the "Value" attribute
													// and its order from "order", both as strings, and
													// its kind from "ItemType" (text unless Password).
													// GetAttribute gives null when an attribute is
													// absent. Attribute names are case-sensitive and
													// must match the spelling WriteEncrypted uses.
													tmpleItem.name = XmlReader.GetAttribute("Value");
													tmpleItem.order = XmlReader.GetAttribute("order");
													// The file holds the enum name, so
													// ItemType="Password" equals
													// enumItemTypes.Password.ToString() and gives a
													// Password item, while ItemType="text" takes the
													// other branch.
													if (XmlReader.GetAttribute("ItemType") == enumItemTypes.Password.ToString())
														tmpleItem.itemType = enumItemTypes.Password;
													// Items are added in document order, which is the
													// order WriteEncrypted wrote them in; the order
													// attribute is stored on the item but not used to
													// sort.
													tmpl.ItemList.Add(tmpleItem);
												}
											}
										} while (XmlReader.Read());
										// the reader already stands on the next template
										if (bNextTemplate) continue;
										// The document ended without another Template element, so
										// the last template is added after the loop.
										break;
									} // end while
									// Adds the final template; each earlier one was added when the
									// next Template element was found, so each template the inner
									// loop starts ends up in the list once.
									_TemplateList.Add(tmpl);
								} // end if
							} // end if
						} // end if
					} // end while
				} // if
			}
			catch(Exception e) {
				// Any failure ends here. A file that won't decrypt or parse, such as one with a
				// passphrase mismatch or malformed XML, is then deleted, and the next read shows only
				// the defaults; one that could not be read (an I/O error) is kept for the next read.
				// Templates added to the list before the failure stay in memory for this session, and
				// a later WriteEncrypted writes just those.
				if (XmlReader != null) XmlReader.Close();
				// something wrong with the files
				if (!(e is System.IO.IOException || e is UnauthorizedAccessException))
					System.IO.File.Delete(_filePath);
			}
			finally {
				// Closes the reader after a successful parse as well as after the catch.
				if (XmlReader != null) XmlReader.Close();
			}
		}	// end ReadEncrypted

		/// <summary>
		/// Removes the first entry whose name matches ignoring case, saves the file at once and
		/// returns true; when no name matches it returns false and writes nothing. Removing a
		/// default lasts only until the next ReadEncrypted, because defaults are not saved and are
		/// re-created on every read.
		/// </summary>
		public  bool DeleteTemplate(string TemplateName) {
			for (int i = 0; i < _TemplateList.Count; i++) {
				CardTemplate tmpl = (CardTemplate)_TemplateList[i];
				if (String.Compare(tmpl.templateName, TemplateName, true) == 0) {
					_TemplateList.RemoveAt(i);
					// Writes whether or not AutoWrite is set. WriteEncrypted saves the whole
					// current list, so any additions made earlier with AutoWrite off are written
					// along with the deletion.
					WriteEncrypted();
					return true;
				}
			}
			return false;
		} //end DeleteTemplate

		/// <summary>
		/// Serializes each user template in list order into one XML string and hands it to
		/// EnhancedCrypto for _filePath; defaults are skipped, so a list holding only defaults
		/// yields just the empty wrappers. The layout is the one ReadEncrypted parses: a Template
		/// element carrying Name and Icon for each template, and an Item element carrying order,
		/// Value and ItemType for each of its items.
		/// </summary>
		public void	WriteEncrypted() {
			// build string because we can't write it to file yet
			System.Text.StringBuilder	ConfigString = new System.Text.StringBuilder();
			// The configuration and appSettings wrappers only give the document a root;
			// ReadEncrypted ignores them and looks for Template and Item elements.
			ConfigString.Append("<configuration>");
			ConfigString.Append("\t<appSettings>");				
			string	strVal;
			for (int i = 0; i < _TemplateList.Count; i++) {
				CardTemplate tmpl = (CardTemplate)_TemplateList[i];
				// Defaults are rebuilt from DefTemplates on every read; written to the file, they
				// would be read back as user templates next to the rebuilt defaults, giving
				// duplicate names.
				if (tmpl.bDefTemplate) continue;
				// The name and icon go through XmlEscape because they are user text inside
				// double-quoted attributes. A null value formats as an empty string, which is how
				// a template without an icon gets Icon="". Example: the name Bank "A" & B is
				// written as Name="Bank &quot;A&quot; &amp; B".
				strVal = string.Format("\t\t\t<{0} {1}=\"{2}\" {3}=\"{4}\" >",
											Const.TmpleNodeName, "Name", XmlEscape(tmpl.templateName),
											"Icon", XmlEscape(tmpl.IconName));
				ConfigString.Append(strVal);

				// Items are written in ItemList order, and ReadEncrypted restores that same order.
				for (int j = 0; j < tmpl.ItemList.Count; j++) {
					TmplteItem item = (TmplteItem)tmpl.ItemList[j];
					// Example: an item with order 3, name PIN & code and type Password becomes an
					// Item element with order="3", Value="PIN &amp; code" and ItemType="Password".
					// The enum formats as its member name, which is what ReadEncrypted compares
					// against.
					strVal = string.Format("\t\t\t<{0} {1}=\"{2}\" {3}=\"{4}\"  {5}=\"{6}\"  />",
											Const.TmpleNodeItem,
											"order", XmlEscape(item.order),
											"Value", XmlEscape(item.name),
											"ItemType", item.itemType);
					ConfigString.Append(strVal);

				}
				// An explicit closing tag, so a template with no items is still not an empty
				// element and ReadEncrypted reads it.
				strVal = string.Format("\t</{0}>", Const.TmpleNodeName);
				ConfigString.Append(strVal);
			} // end for
			ConfigString.Append("\t</appSettings>");
			ConfigString.Append("</configuration>");
			string	AppString = ConfigString.ToString();
			EnhancedCrypto ec = new EnhancedCrypto();
			// Hands the finished text and the shared passphrase to EnhancedCrypto; what is saved
			// is the whole current set of user templates, not just the changes since the last
			// write.
			ec.WriteEncryptedFile(_filePath, configPassphrase, AppString);
		} // end WriteEncrypted

		/// <summary>
		/// Escapes the characters that would break a double-quoted attribute value. The ampersand
		/// goes first, since doing it later would turn the &amp; of an earlier &amp;lt; into
		/// &amp;amp;lt;. Example: a&lt;b &amp; "c" becomes a&amp;lt;b &amp;amp;
		/// &amp;quot;c&amp;quot;. Apostrophes stay as they are, which is valid inside double
		/// quotes, and null comes back as null, which string.Format then writes as nothing.
		/// </summary>
		static string XmlEscape(string s) {
			if (s == null) return null;
			return s.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
		} // end XmlEscape

		/// <summary>
		/// Deletes the template file, then rereads, which with no file leaves only the defaults.
		/// File.Delete does not throw for a missing file, so this also works when nothing was
		/// saved. If the delete throws, for example on a locked file, the message goes to the debug
		/// output, ReadEncrypted does not run and the list stays as it was.
		/// </summary>
		public void RestoreDefaults() {
			try {
				System.IO.File.Delete(FilePath);
				ReadEncrypted();
			} catch (Exception e) { Debug.WriteLine(e.Message); }
		} // end RestoreDefaults

		int	LastIndexInString(string Src, string target) {
			char[] cTarget = target.ToCharArray();
			return Src.LastIndexOfAny(cTarget);
		} // end LastIndexInString

		/// <summary>
		/// Builds the template file path in the folder of the executing assembly by joining the
		/// folder and a fixed file name with a backslash: for a folder F it returns
		/// F\SecuredWallet.Templates.
		/// </summary>
		string GetFilePath() {
			string configPath = System.IO.Path.GetDirectoryName(
				System.Reflection.Assembly.GetExecutingAssembly().Location);
			string	templPath = configPath + "\\SecuredWallet.Templates";
			_fileIVPath = configPath + "\\SecuredWallet.IV";
			return templPath;
		} // end GetFilePath

		/// <summary>
		/// Drops every template by swapping in a new empty list, without touching the file. A list
		/// obtained earlier from the templates property keeps its old entries, and the next
		/// ReadEncrypted, such as on a culture change, fills the new list again.
		/// </summary>
		public void CloseTemplates() {
			_TemplateList = new System.Collections.ArrayList();
		} // end CloseTemplates
	}	// end CardTemplates
}
