-- Tables of the CMS objects that the jobs store (PostgreSQL). Unquoted names, so PostgreSQL keeps them in lower case.
-- Apply to the database named by the CMSConnectionString connection string, e.g. psql -d cms -f CMS.sql; it can be applied again.

CREATE TABLE IF NOT EXISTS CMS_Site (
    SiteID serial PRIMARY KEY,
    SiteName varchar(100) NOT NULL,
    SiteDomainName varchar(400) NULL
);

CREATE TABLE IF NOT EXISTS CMS_SettingsKey (
    KeyID serial PRIMARY KEY,
    KeyName varchar(100) NOT NULL,
    KeyValue text NULL,
    SiteID integer NULL
);

CREATE TABLE IF NOT EXISTS CMS_Class (
    ClassID serial PRIMARY KEY,
    ClassName varchar(100) NOT NULL,
    ClassDisplayName varchar(100) NULL,
    ClassTableName varchar(100) NULL,
    ClassFormDefinition text NULL,
    ClassContactMapping text NULL,
    ClassContactOverwriteEnabled boolean NULL,
    ClassGUID uuid NULL
);

CREATE TABLE IF NOT EXISTS CMS_User (
    UserID serial PRIMARY KEY,
    UserName varchar(100) NOT NULL,
    Email varchar(254) NULL
);

CREATE TABLE IF NOT EXISTS CMS_Tag (
    TagID serial PRIMARY KEY,
    TagName varchar(250) NOT NULL,
    TagGroupID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_ObjectVersionHistory (
    VersionID serial PRIMARY KEY,
    VersionObjectType varchar(100) NOT NULL,
    VersionObjectID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS OM_Contact (
    ContactID serial PRIMARY KEY,
    ContactGUID uuid NOT NULL,
    ContactEmail varchar(254) NULL,
    ContactFirstName varchar(100) NULL,
    ContactLastName varchar(100) NULL
);

CREATE TABLE IF NOT EXISTS OM_Activity (
    ActivityID serial PRIMARY KEY,
    ActivityCreated timestamp NULL,
    ActivityType varchar(250) NOT NULL,
    ActivityContactID integer NOT NULL,
    ActivitySiteID integer NOT NULL,
    ActivityTitle varchar(250) NULL,
    ActivityItemID integer NULL,
    ActivityURL text NULL,
    ActivityNodeID integer NULL,
    ActivityItemDetailID integer NULL,
    ActivityValue varchar(250) NULL,
    ActivityIPAddress varchar(100) NULL,
    ActivityCampaign varchar(200) NULL,
    ActivityURLReferrer text NULL,
    ActivityCulture varchar(50) NULL,
    ActivityABVariantName varchar(200) NULL,
    ActivityMVTCombinationName varchar(200) NULL
);

CREATE TABLE IF NOT EXISTS Staging_Server (
    ServerID serial PRIMARY KEY,
    ServerName varchar(100) NOT NULL,
    ServerURL varchar(450) NOT NULL,
    ServerSiteID integer NOT NULL,
    ServerEnabled boolean NOT NULL,
    ServerUsername varchar(100) NULL,
    ServerPassword varchar(100) NULL
);

CREATE TABLE IF NOT EXISTS Staging_Task (
    TaskID serial PRIMARY KEY,
    TaskTitle varchar(450) NOT NULL,
    TaskType varchar(50) NOT NULL,
    TaskSiteID integer NOT NULL,
    TaskObjectType varchar(100) NULL,
    TaskData text NULL,
    TaskTime timestamp NOT NULL
);

CREATE TABLE IF NOT EXISTS Staging_Synchronization (
    SynchronizationID serial PRIMARY KEY,
    SynchronizationTaskID integer NOT NULL,
    SynchronizationServerID integer NOT NULL,
    SynchronizationLastRun timestamp NULL,
    SynchronizationErrorMessage text NULL
);

CREATE TABLE IF NOT EXISTS Staging_SyncLog (
    SyncLogID serial PRIMARY KEY,
    SyncLogTaskID integer NOT NULL,
    SyncLogServerID integer NOT NULL,
    SyncLogTime timestamp NOT NULL,
    SyncLogError text NULL
);

CREATE TABLE IF NOT EXISTS Integration_Connector (
    ConnectorID serial PRIMARY KEY,
    ConnectorName varchar(100) NOT NULL,
    ConnectorEnabled boolean NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_Resource (
    ResourceID serial PRIMARY KEY,
    ResourceName varchar(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_UserSettings (
    UserSettingsID serial PRIMARY KEY,
    UserSettingsUserID integer NOT NULL,
    UserLogActivities boolean NULL,
    UserDataComUser varchar(200) NULL,
    UserDataComPassword varchar(200) NULL
);

CREATE TABLE IF NOT EXISTS CMS_EventLog (
    EventID serial PRIMARY KEY,
    EventType varchar(5) NOT NULL,
    EventTime timestamp NOT NULL,
    Source varchar(100) NOT NULL,
    EventCode varchar(100) NOT NULL,
    EventDescription text NULL,
    SiteID integer NULL
);

CREATE TABLE IF NOT EXISTS Newsletter_SubscriberLink (
    SubscriberLinkID serial PRIMARY KEY,
    SubscriberID integer NOT NULL,
    LinkID integer NOT NULL,
    Clicks integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_ObjectRelationship (
    RelationshipID serial PRIMARY KEY,
    RelationshipLeftObjectID integer NOT NULL,
    RelationshipLeftObjectType varchar(100) NOT NULL,
    RelationshipNameID integer NOT NULL,
    RelationshipRightObjectID integer NOT NULL,
    RelationshipRightObjectType varchar(100) NOT NULL
);

ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactCompanyName varchar(100) NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactJobTitle varchar(50) NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactAddress1 varchar(100) NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactCity varchar(100) NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactZIP varchar(100) NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactCountryID integer NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactStateID integer NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactBusinessPhone varchar(26) NULL;

CREATE TABLE IF NOT EXISTS OM_Account (
    AccountID serial PRIMARY KEY,
    AccountName varchar(200) NOT NULL,
    AccountPrimaryContactID integer NULL,
    AccountSecondaryContactID integer NULL
);

CREATE TABLE IF NOT EXISTS OM_AccountContact (
    AccountContactID serial PRIMARY KEY,
    AccountID integer NOT NULL,
    ContactID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_Country (
    CountryID serial PRIMARY KEY,
    CountryName varchar(200) NOT NULL,
    CountryDisplayName varchar(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_State (
    StateID serial PRIMARY KEY,
    StateName varchar(200) NOT NULL,
    StateDisplayName varchar(200) NOT NULL,
    StateCode varchar(100) NULL,
    CountryID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_Workflow (
    WorkflowID serial PRIMARY KEY,
    WorkflowDisplayName varchar(450) NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_WorkflowStep (
    StepID serial PRIMARY KEY,
    StepDisplayName varchar(450) NOT NULL,
    StepActionParameters text NULL
);

ALTER TABLE CMS_User ADD COLUMN IF NOT EXISTS FirstName varchar(100) NULL, ADD COLUMN IF NOT EXISTS LastName varchar(100) NULL,
    ADD COLUMN IF NOT EXISTS FullName varchar(450) NULL, ADD COLUMN IF NOT EXISTS UserNickName varchar(200) NULL,
    ADD COLUMN IF NOT EXISTS UserEnabled boolean NULL, ADD COLUMN IF NOT EXISTS UserIsExternal boolean NULL,
    ADD COLUMN IF NOT EXISTS UserIsDomain boolean NULL, ADD COLUMN IF NOT EXISTS UserGUID uuid NULL,
    ADD COLUMN IF NOT EXISTS UserSecurityStamp varchar(100) NULL, ADD COLUMN IF NOT EXISTS UserSalt varchar(100) NULL,
    ADD COLUMN IF NOT EXISTS UserPassword varchar(100) NULL, ADD COLUMN IF NOT EXISTS UserPasswordFormat varchar(10) NULL;

ALTER TABLE CMS_UserSettings ADD COLUMN IF NOT EXISTS UserWaitingForApproval boolean NULL;

CREATE TABLE IF NOT EXISTS CMS_Role (
    RoleID serial PRIMARY KEY,
    RoleName varchar(100) NOT NULL,
    RoleDisplayName varchar(100) NULL,
    SiteID integer NULL
);

CREATE TABLE IF NOT EXISTS CMS_UserRole (
    UserRoleID serial PRIMARY KEY,
    UserID integer NOT NULL,
    RoleID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_ExternalLogin (
    ExternalLoginID serial PRIMARY KEY,
    UserID integer NOT NULL,
    LoginProvider varchar(200) NOT NULL,
    IdentityKey varchar(200) NOT NULL
);

CREATE TABLE IF NOT EXISTS Personas_Persona (
    PersonaID serial PRIMARY KEY,
    PersonaName varchar(200) NOT NULL,
    PersonaDisplayName varchar(200) NOT NULL,
    PersonaSiteID integer NOT NULL,
    PersonaPictureUrl varchar(400) NULL
);

CREATE TABLE IF NOT EXISTS COM_PaymentOption (
    PaymentOptionID serial PRIMARY KEY,
    PaymentOptionName varchar(200) NOT NULL,
    PaymentOptionDisplayName varchar(200) NOT NULL,
    PaymentOptionSiteID integer NULL,
    PaymentOptionPaymentGateUrl varchar(500) NULL,
    PaymentOptionClassName varchar(200) NULL,
    PaymentOptionAssemblyName varchar(200) NULL
);

CREATE TABLE IF NOT EXISTS COM_Order (
    OrderID serial PRIMARY KEY,
    OrderSiteID integer NOT NULL,
    OrderStatusID integer NULL,
    OrderTotalPrice double precision NOT NULL,
    OrderIsPaid boolean NULL,
    OrderPaymentResultXml text NULL
);

CREATE TABLE IF NOT EXISTS COM_OrderStatus (
    StatusID serial PRIMARY KEY,
    StatusName varchar(200) NOT NULL,
    StatusDisplayName varchar(200) NOT NULL,
    StatusColor varchar(7) NULL,
    StatusSiteID integer NULL
);

ALTER TABLE COM_Order ADD COLUMN IF NOT EXISTS OrderStatusID integer NULL;

CREATE TABLE IF NOT EXISTS COM_DiscountCoupon (
    DiscountCouponID serial PRIMARY KEY,
    DiscountCouponCode varchar(200) NOT NULL,
    DiscountCouponSiteID integer NULL,
    DiscountCouponValidFrom timestamp NULL,
    DiscountCouponValidTo timestamp NULL
);
ALTER TABLE COM_DiscountCoupon ALTER COLUMN DiscountCouponSiteID DROP NOT NULL;

CREATE TABLE IF NOT EXISTS COM_SKU (
    SKUID serial PRIMARY KEY,
    SKUName varchar(440) NOT NULL,
    SKUSiteID integer NULL,
    SKUPrice double precision NOT NULL
);

ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactPersonaID integer NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactBounces integer NULL;
ALTER TABLE OM_Contact ADD COLUMN IF NOT EXISTS ContactMergedWithContactID integer NULL;

CREATE TABLE IF NOT EXISTS Newsletter_Newsletter (
    NewsletterID serial PRIMARY KEY,
    NewsletterDisplayName varchar(250) NOT NULL
);

CREATE TABLE IF NOT EXISTS Newsletter_NewsletterIssue (
    IssueID serial PRIMARY KEY,
    IssueNewsletterID integer NOT NULL,
    IssueSubject varchar(450) NULL,
    IssueText text NULL
);

CREATE TABLE IF NOT EXISTS Newsletter_Subscriber (
    SubscriberID serial PRIMARY KEY,
    SubscriberEmail varchar(254) NULL,
    SubscriberFirstName varchar(200) NULL,
    SubscriberLastName varchar(200) NULL,
    SubscriberFullName varchar(440) NULL,
    SubscriberType varchar(100) NULL,
    SubscriberRelatedID integer NULL
);

CREATE TABLE IF NOT EXISTS Newsletter_SubscriberNewsletter (
    SubscriberNewsletterID serial PRIMARY KEY,
    SubscriberID integer NOT NULL,
    NewsletterID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS Newsletter_EmailQueue (
    EmailID serial PRIMARY KEY,
    EmailNewsletterIssueID integer NOT NULL,
    EmailSubscriberID integer NOT NULL,
    EmailAddress varchar(254) NOT NULL
);

ALTER TABLE CMS_User ADD COLUMN IF NOT EXISTS UserPrivilegeLevel integer NULL;

CREATE TABLE IF NOT EXISTS CMS_Permission (
    PermissionID serial PRIMARY KEY,
    PermissionName varchar(100) NOT NULL,
    ResourceID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_RolePermission (
    RoleID integer NOT NULL,
    PermissionID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_UIElement (
    ElementID serial PRIMARY KEY,
    ElementName varchar(200) NOT NULL,
    ElementResourceID integer NOT NULL
);

CREATE TABLE IF NOT EXISTS CMS_RoleUIElement (
    RoleID integer NOT NULL,
    ElementID integer NOT NULL
);
