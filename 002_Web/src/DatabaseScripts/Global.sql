-- The global database: the companies, the terminals that may use each one, the log of each company's restores and the
-- general configuration. Tables, keys and types follow the mapping of ValleBex.ValleBexDataContext (001_DorneTia).
-- Batches are separated by lines holding only GO.
CREATE TABLE [dbo].[Company](
  [ID] Int NOT NULL IDENTITY,
  [Number] Int NOT NULL,
  [Code] NVarChar(50),
  [ComercialDesignation] NVarChar(100) NOT NULL,
  [IsActive] Bit NOT NULL,
  [RegisterDesignation] NVarChar(100) NOT NULL,
  [ComercialRegistration] NVarChar(50) NOT NULL,
  [TaxPayerID] NVarChar(20),
  [Year] Int NOT NULL,
  [Address] NVarChar(100) NOT NULL,
  [ZipCode] NVarChar(40) NOT NULL,
  [CountryID] Int NOT NULL,
  [SAFTLocation] TinyInt NOT NULL,
  [UseDefaultServerConnection] Bit NOT NULL,
  [ServerAddress] NVarChar(100),
  [ServerAuthenticationType] TinyInt,
  [ServerUsername] NVarChar(50),
  [ServerPassword] NVarChar(50),
  [DatabaseName] NVarChar(100) NOT NULL,
  [LicenseSerialNumber] NVarChar(50),
  [LicenseTerminalCount] NVarChar(50),
  [LicenseOptions] NVarChar(250),
  [LicenseDate] NVarChar(50),
  [LicenseSoftkey] NVarChar(50),
  [LicenseDemo] NVarChar(50),
  [LicenseLastETPH] NVarChar(50),
  [LicenseLastETPHSoftKey] NVarChar(50),
  [LicenseStatus] NVarChar(50),
  [LicenseCompanyID] Int,
  [Culture] NVarChar(15),
  [Location] NVarChar(60) NOT NULL,
  [SAFTaxEntity] NVarChar(20),
  [SaaSSubDomain] NVarChar(20),
  [WorkingDateTimeZoneAddHour] Int NOT NULL,
  [MaximumDigitalArchiveSpaceInGB] Decimal(8,3) NOT NULL,
  [LicensePMSInterfaceCount] VarChar(50),
  [CreationDate] DateTime,
  [LastAccessDate] DateTime,
  [IBAN] VarChar(50),
  [SWIFT] VarChar(50),
  [SEPAFileFormat] TinyInt NOT NULL,
  [UseReadOnlyServer] Bit NOT NULL,
  [ReadOnlyServerAddress] NVarChar(100),
  [ReadOnlyServerAuthenticationType] TinyInt NOT NULL,
  [ReadOnlyServerUsername] NVarChar(50),
  [ReadOnlyServerPassword] NVarChar(50),
  [ReadOnlyDatabaseName] NVarChar(100),
  [ApplicationVersion] NVarChar(20),
  [RequiresBackgroundWork] Bit NOT NULL,
  [BackgroundWorkStatus] TinyInt NOT NULL,
  [BackgroundWorkStatusDate] DateTime,
  [BackgroundWorkStart] DateTime,
  [BackgroundWorkEnd] DateTime,
  [ExternalServerAddress] NVarChar(100),
  [ReadOnlyServerDelayDays] TinyInt NOT NULL,
  [CVAddressCode] NVarChar(50),
  [Phone] NVarChar(50),
  [MobilePhone] NVarChar(70),
  [Fax] NVarChar(50),
  [Email] NVarChar(150),
  [WebPage] NVarChar(150),
  [SkipBackgroundWork] Bit NOT NULL,
  CONSTRAINT [PK_Company] PRIMARY KEY ([ID])
  )
GO
CREATE TABLE [dbo].[CompanyLog](
  [ID] Int NOT NULL IDENTITY,
  [CompanyID] Int NOT NULL,
  [RestoreDate] DateTime NOT NULL,
  CONSTRAINT [PK_CompanyLog] PRIMARY KEY ([ID])
  )
GO
CREATE TABLE [dbo].[GeneralConfiguration](
  [ID] Int NOT NULL IDENTITY,
  [DatabaseVersion] NVarChar(50),
  [DigitalArchiveValidateUsedSpace] Bit,
  [DigitalArchiveEachLincensedSpaceInGB] Decimal(18,6),
  [DigitalArchiveBlockDate] DateTime,
  [DigitalArchiveUnlincensedMaximumSpaceInGB] Decimal(18,6),
  [DigitalArchiveUnlincensedWarningPercentage] Real,
  [LastWarnAboutExpiringCertificates] DateTime,
  CONSTRAINT [PK_GeneralConfiguration] PRIMARY KEY ([ID])
  )
GO
CREATE TABLE [dbo].[TerminalCompany](
  [ID] Int NOT NULL IDENTITY,
  [CompanyID] Int NOT NULL,
  [TerminalNumber] Int NOT NULL,
  CONSTRAINT [PK_TerminalCompany] PRIMARY KEY ([ID])
  )
GO
ALTER TABLE [dbo].[Company]
  ADD CONSTRAINT [Company_Company] FOREIGN KEY ([LicenseCompanyID]) REFERENCES [dbo].[Company]([ID])
GO
ALTER TABLE [dbo].[CompanyLog]
  ADD CONSTRAINT [Company_CompanyLog] FOREIGN KEY ([CompanyID]) REFERENCES [dbo].[Company]([ID])
GO
ALTER TABLE [dbo].[TerminalCompany]
  ADD CONSTRAINT [Company_TerminalCompany] FOREIGN KEY ([CompanyID]) REFERENCES [dbo].[Company]([ID])
GO
-- The company number identifies a company: a second company with the same number is refused (MCompanies/CompanyEdit).
CREATE UNIQUE INDEX [IX_Company_Number] ON [dbo].[Company] ([Number])
GO
-- The version of the database that these tables make (DatabaseTools reads it from GeneralConfiguration.DatabaseVersion).
INSERT INTO [dbo].[GeneralConfiguration] ([DatabaseVersion]) VALUES (N'1.35 (8801)')
GO
