-- Tables and procedures of the data layer's model (Model/RecordingDataModel.*), for SQL Server.

CREATE TABLE [dbo].[Abbreviation] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Abbreviation] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Audit] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [TableName] nvarchar(max) NULL,
    [TableId] bigint NULL,
    [FieldName] nvarchar(max) NULL,
    [Action] nvarchar(max) NULL,
    [OldValue] nvarchar(max) NULL,
    [NewValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Audit] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Book] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [StartDate] datetime NULL,
    [EndDate] datetime NULL,
    [Active] bit NOT NULL,
    [MaxPageCount] int NULL,
    [EndorsementId] bigint NULL,
    [BookNumberSequenceId] bigint NULL,
    [CFNSequenceId] bigint NULL,
    [ReleasedThroughDate] datetime NULL,
    [ReleasedThroughBookNumber] nvarchar(max) NULL,
    [ReleasedThroughPageNumber] nvarchar(max) NULL,
    [ReleasedThroughCFN] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [EndorsementMiddlePageId] bigint NULL,
    [EndorsementLastPageId] bigint NULL,
    [PageSequenceId] bigint NULL,
    [EndorsementLabelId] bigint NULL,
    [EndorsementCheckId] bigint NULL,
    [EarliestDateRepresented] datetime NULL,
    [EndorsementCoverPageId] bigint NULL,
    [EndorsementTrailingPageId] bigint NULL,
    [AllowedOveragePageCount] int NULL,
    [EndorsementCopyLabelId] bigint NULL,
    [HideBook] bit NULL,
    CONSTRAINT [PK_Book] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Closeout] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CashierUserId] bigint NULL,
    [CloseoutDate] datetime NULL,
    [CloseoutSequence] int NULL,
    [StartingCash] decimal(18, 2) NULL,
    [EndingCash] decimal(18, 2) NULL,
    [TotalCash] decimal(18, 2) NULL,
    [SystemCash] decimal(18, 2) NULL,
    [CashOverShort] decimal(18, 2) NULL,
    [CheckCount] int NULL,
    [TotalChecks] decimal(18, 2) NULL,
    [SystemChecks] decimal(18, 2) NULL,
    [ChecksOverShort] decimal(18, 2) NULL,
    [CashierReconciled] bit NULL,
    [CashierReconciledDate] datetime NULL,
    [CashierComments] nvarchar(max) NULL,
    [SupervisorUserId] bigint NULL,
    [SupervisorReconciled] bit NULL,
    [SupervisorReconciledDate] datetime NULL,
    [SupervisorComments] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Location] nvarchar(max) NULL,
    [Cent_1] int NULL,
    [Cent_5] int NULL,
    [Cent_10] int NULL,
    [Cent_25] int NULL,
    [Cent_50] int NULL,
    [Cent_100] int NULL,
    [Dollar_1] int NULL,
    [Dollar_2] int NULL,
    [Dollar_5] int NULL,
    [Dollar_10] int NULL,
    [Dollar_20] int NULL,
    [Dollar_50] int NULL,
    [Dollar_100] int NULL,
    [DepositID] nvarchar(max) NULL,
    CONSTRAINT [PK_Closeout] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Document] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OrderId] bigint NOT NULL,
    [DocumentTypeId] bigint NOT NULL,
    [PageCount] int NULL,
    [NameCount] int NULL,
    [Consideration1] decimal(18, 2) NULL,
    [Consideration2] decimal(18, 2) NULL,
    [PublicSecurity] int NULL,
    [BookNumber] nvarchar(max) NULL,
    [PageNumber] nvarchar(max) NULL,
    [ClerkFileNumber] nvarchar(max) NULL,
    [RecordDate] datetime NULL,
    [DirectDocumentNameId] bigint NULL,
    [ReverseDocumentNameId] bigint NULL,
    [ReturnName] nvarchar(max) NULL,
    [ReturnAddress1] nvarchar(max) NULL,
    [ReturnAddress2] nvarchar(max) NULL,
    [ReturnCity] nvarchar(max) NULL,
    [ReturnState] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ReturnZip] nvarchar(max) NULL,
    [Notes] nvarchar(max) NULL,
    [DocumentSequence] int NULL,
    [BookType] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [AcknowledgementDate] datetime NULL,
    [FilingDate] datetime NULL,
    [SearchDocumentId] bigint NULL,
    [Category] int NULL,
    [PrepByUserId] bigint NULL,
    [PrepByDate] datetime NULL,
    [IndexByUserId] bigint NULL,
    [IndexDate] datetime NULL,
    [VerifyByUserId] bigint NULL,
    [VerifyDate] datetime NULL,
    [Security] int NOT NULL,
    [RedactStatus] int NULL,
    [RedactKey] nvarchar(max) NULL,
    [RedactId] bigint NULL,
    [TextField1] nvarchar(max) NULL,
    [TextField2] nvarchar(max) NULL,
    [TextField3] nvarchar(max) NULL,
    [TextField4] nvarchar(max) NULL,
    [TextField5] nvarchar(max) NULL,
    [TextField6] nvarchar(max) NULL,
    [TextField7] nvarchar(max) NULL,
    [TextField8] nvarchar(max) NULL,
    [TextField9] nvarchar(max) NULL,
    [TextField10] nvarchar(max) NULL,
    [TextField11] nvarchar(max) NULL,
    [TextField12] nvarchar(max) NULL,
    [TextField13] nvarchar(max) NULL,
    [TextField14] nvarchar(max) NULL,
    [TextField15] nvarchar(max) NULL,
    [TextField16] nvarchar(max) NULL,
    [TextField17] nvarchar(max) NULL,
    [TextField18] nvarchar(max) NULL,
    [TextField19] nvarchar(max) NULL,
    [TextField20] nvarchar(max) NULL,
    [TextField21] nvarchar(max) NULL,
    [TextField22] nvarchar(max) NULL,
    [TextField23] nvarchar(max) NULL,
    [TextField24] nvarchar(max) NULL,
    [TextField25] nvarchar(max) NULL,
    [DateField1] datetime NULL,
    [DateField2] datetime NULL,
    [DateField3] datetime NULL,
    [DateField4] datetime NULL,
    [DateField5] datetime NULL,
    [DateField6] datetime NULL,
    [DateField7] datetime NULL,
    [DateField8] datetime NULL,
    [DateField9] datetime NULL,
    [DateField10] datetime NULL,
    [BitField1] bit NULL,
    [BitField2] bit NULL,
    [BitField3] bit NULL,
    [BitField4] bit NULL,
    [BitField5] bit NULL,
    [BitField6] bit NULL,
    [BitField7] bit NULL,
    [BitField8] bit NULL,
    [BitField9] bit NULL,
    [BitField10] bit NULL,
    [ComboField1] nvarchar(max) NULL,
    [ComboField2] nvarchar(max) NULL,
    [ComboField3] nvarchar(max) NULL,
    [ComboField4] nvarchar(max) NULL,
    [ComboField5] nvarchar(max) NULL,
    [ComboField6] nvarchar(max) NULL,
    [ComboField7] nvarchar(max) NULL,
    [ComboField8] nvarchar(max) NULL,
    [ComboField9] nvarchar(max) NULL,
    [ComboField10] nvarchar(max) NULL,
    [CommandField1] bit NULL,
    [CommandField2] bit NULL,
    [CommandField3] bit NULL,
    [CommandField4] bit NULL,
    [CommandField5] bit NULL,
    [CommandField6] bit NULL,
    [CommandField7] bit NULL,
    [CommandField8] bit NULL,
    [CommandField9] bit NULL,
    [CommandField10] bit NULL,
    [RbelmetroCorrection] int NULL,
    [CopyInfo] nvarchar(max) NULL,
    [RecordByUserId] bigint NULL,
    [TextField26] nvarchar(max) NULL,
    [TextField27] nvarchar(max) NULL,
    [TextField28] nvarchar(max) NULL,
    [TextField29] nvarchar(max) NULL,
    [TextField30] nvarchar(max) NULL,
    [TextField31] nvarchar(max) NULL,
    [TextField32] nvarchar(max) NULL,
    [TextField33] nvarchar(max) NULL,
    [TextField34] nvarchar(max) NULL,
    [TextField35] nvarchar(max) NULL,
    [TextField36] nvarchar(max) NULL,
    [IndexStatus] int NULL,
    [ParentDocId] bigint NULL,
    [BackPostBatchId] bigint NULL,
    [ScanDate] datetime NULL,
    [ScanByUserId] bigint NULL,
    [ImageQCDate] datetime NULL,
    [ImageQCByUserId] bigint NULL,
    [ReturnDate] datetime NULL,
    [ReturnByUserId] bigint NULL,
    [ScanLocation] nvarchar(max) NULL,
    [ScanDuration] int NULL,
    [PrepLocation] nvarchar(max) NULL,
    [PrepDuration] int NULL,
    [ImageQCLocation] nvarchar(max) NULL,
    [ImageQCDuration] int NULL,
    [ReturnLocation] nvarchar(max) NULL,
    [ReturnDuration] int NULL,
    [IndexLocation] nvarchar(max) NULL,
    [IndexDuration] int NULL,
    [VerifyLocation] nvarchar(max) NULL,
    [VerifyDuration] int NULL,
    [FullServiceLocation] nvarchar(max) NULL,
    [FullServiceDuration] int NULL,
    [BackPostIndexLocation] nvarchar(max) NULL,
    [BackPostIndexDuration] int NULL,
    [BackPostVerifyLocation] nvarchar(max) NULL,
    [BackPostVerifyDuration] int NULL,
    [BelmeTroLocation] nvarchar(max) NULL,
    [BelmeTroDuration] int NULL,
    [MarriageLocation] nvarchar(max) NULL,
    [MarriageDuration] int NULL,
    [PassportLocation] nvarchar(max) NULL,
    [PassportDuration] int NULL,
    [SearchLocation] nvarchar(max) NULL,
    [SearchDuration] int NULL,
    [DeferredLocation] nvarchar(max) NULL,
    [DeferredDuration] int NULL,
    [CashierLocation] nvarchar(max) NULL,
    [CashierDuration] int NULL,
    [ElectronicRequestLocation] nvarchar(max) NULL,
    [ElectronicRequestDuration] int NULL,
    [PaperRequestLocation] nvarchar(max) NULL,
    [PaperRequestDuration] int NULL,
    [DateField11] datetime NULL,
    [DateField12] datetime NULL,
    [DateField13] datetime NULL,
    [DateField14] datetime NULL,
    [DateField15] datetime NULL,
    [DateField16] datetime NULL,
    [DateField17] datetime NULL,
    [DateField18] datetime NULL,
    [DateField19] datetime NULL,
    [DateField20] datetime NULL,
    [TextField37] nvarchar(max) NULL,
    [TextField38] nvarchar(max) NULL,
    [TextField39] nvarchar(max) NULL,
    [TextField40] nvarchar(max) NULL,
    [TextField41] nvarchar(max) NULL,
    [TextField42] nvarchar(max) NULL,
    [TextField43] nvarchar(max) NULL,
    [TextField44] nvarchar(max) NULL,
    [TextField45] nvarchar(max) NULL,
    [TextField46] nvarchar(max) NULL,
    [TextField47] nvarchar(max) NULL,
    [TextField48] nvarchar(max) NULL,
    [TextField49] nvarchar(max) NULL,
    [TextField50] nvarchar(max) NULL,
    [TextField51] nvarchar(max) NULL,
    [TextField52] nvarchar(max) NULL,
    [TextField53] nvarchar(max) NULL,
    [TextField54] nvarchar(max) NULL,
    [TextField55] nvarchar(max) NULL,
    [TextField56] nvarchar(max) NULL,
    [TextField57] nvarchar(max) NULL,
    [TextField58] nvarchar(max) NULL,
    [TextField59] nvarchar(max) NULL,
    [TextField60] nvarchar(max) NULL,
    [TextField61] nvarchar(max) NULL,
    [TextField62] nvarchar(max) NULL,
    [TextField63] nvarchar(max) NULL,
    [TextField64] nvarchar(max) NULL,
    [TextField65] nvarchar(max) NULL,
    [TextField66] nvarchar(max) NULL,
    [TextField67] nvarchar(max) NULL,
    [TextField68] nvarchar(max) NULL,
    [TextField69] nvarchar(max) NULL,
    [TextField70] nvarchar(max) NULL,
    [TextField71] nvarchar(max) NULL,
    [TextField72] nvarchar(max) NULL,
    [TextField73] nvarchar(max) NULL,
    [TextField74] nvarchar(max) NULL,
    [TextField75] nvarchar(max) NULL,
    [TextField76] nvarchar(max) NULL,
    [TextField77] nvarchar(max) NULL,
    [TextField78] nvarchar(max) NULL,
    [TextField79] nvarchar(max) NULL,
    [TextField80] nvarchar(max) NULL,
    [SentToAssessorDate] datetime NULL,
    [ReleaseDate] datetime NULL,
    [SubscriptionMonths] int NULL,
    [TransferFormRedactId] bigint NULL,
    [TransferFormRedactStatus] int NULL,
    [TransferFormRedactKey] nvarchar(max) NULL,
    [NumericField1] decimal(18, 2) NULL,
    [NumericField2] decimal(18, 2) NULL,
    [NumericField3] decimal(18, 2) NULL,
    [NumericField4] decimal(18, 2) NULL,
    [NumericField5] decimal(18, 2) NULL,
    [NumericField6] decimal(18, 2) NULL,
    [NumericField7] decimal(18, 2) NULL,
    [NumericField8] decimal(18, 2) NULL,
    [NumericField9] decimal(18, 2) NULL,
    [NumericField10] decimal(18, 2) NULL,
    [NumericField11] decimal(18, 2) NULL,
    [NumericField12] decimal(18, 2) NULL,
    [NumericField13] decimal(18, 2) NULL,
    [NumericField14] decimal(18, 2) NULL,
    [NumericField15] decimal(18, 2) NULL,
    [NumericField16] decimal(18, 2) NULL,
    [NumericField17] decimal(18, 2) NULL,
    [NumericField18] decimal(18, 2) NULL,
    [NumericField19] decimal(18, 2) NULL,
    [NumericField20] decimal(18, 2) NULL,
    [Confidential] nvarchar(max) NULL,
    [Index1] nvarchar(max) NULL,
    [Index2] nvarchar(max) NULL,
    [Index3] nvarchar(max) NULL,
    [Indexing1Date] datetime NULL,
    [Indexing1ByUserId] bigint NULL,
    [Indexing1Duration] int NULL,
    [Indexing1Location] nvarchar(max) NULL,
    [Indexing2Date] datetime NULL,
    [Indexing2ByUserId] bigint NULL,
    [Indexing2Duration] int NULL,
    [Indexing2Location] nvarchar(max) NULL,
    [Indexing3Date] datetime NULL,
    [Indexing3ByUserId] bigint NULL,
    [Indexing3Duration] int NULL,
    [Indexing3Location] nvarchar(max) NULL,
    [Amount] decimal(18, 2) NULL,
    CONSTRAINT [PK_Document] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentFee] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NULL,
    [FeeId] bigint NULL,
    [TotalFee] decimal(18, 2) NULL,
    [AmountPaid] decimal(18, 2) NULL,
    [AmountOutstanding] decimal(18, 2) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Description] nvarchar(max) NULL,
    [CalcLog] nvarchar(max) NULL,
    [TotalAmount] decimal(18, 2) NOT NULL,
    [DisburseAmount] decimal(18, 2) NOT NULL,
    [ReceiptAmount] decimal(18, 2) NOT NULL,
    [ProgramControl] nvarchar(max) NULL,
    [DeferredOrderId] bigint NULL,
    [FeeSequenceNumber] nvarchar(max) NULL,
    [DocumentLegalId] bigint NULL,
    [TotalAmountAtVerify] decimal(18, 2) NULL,
    [CertifiedMailSeq] decimal(18, 2) NULL,
    [CertifiedMailNumber] nvarchar(max) NULL,
    [CertifiedBarCodeNumber] nvarchar(max) NULL,
    [RegisteredMailSeq] decimal(18, 2) NULL,
    [RegisteredMailNumber] nvarchar(max) NULL,
    [RegisteredBarCodeNumber] nvarchar(max) NULL,
    CONSTRAINT [PK_DocumentFee] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentFeeDisbursement] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentFeeId] bigint NULL,
    [FeeDisbursementId] bigint NULL,
    [GLNumberId] bigint NULL,
    [TotalDisbursement] decimal(18, 2) NOT NULL,
    [AmountPaid] decimal(18, 2) NOT NULL,
    [AmountOutstanding] decimal(18, 2) NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [VariableName] nvarchar(max) NULL,
    [BaseValue] decimal(18, 2) NOT NULL,
    [DateVariable] datetime NOT NULL,
    [FormulaFunction] nvarchar(max) NULL,
    [CalcBasedOn] nvarchar(max) NULL,
    [VariableType] int NOT NULL,
    [CalculatedAmount] decimal(18, 2) NOT NULL,
    [OverridenAmount] decimal(18, 2) NOT NULL,
    [Overriden] bit NOT NULL,
    [MinAmount] decimal(18, 2) NOT NULL,
    [MaxAmount] decimal(18, 2) NOT NULL,
    [AddToTotal] bit NOT NULL,
    [Disburse] bit NOT NULL,
    [ShowToUser] bit NOT NULL,
    [DisplayOrder] int NOT NULL,
    [CalculationDetail] nvarchar(max) NULL,
    [AmountPaidCR] decimal(18, 2) NULL,
    [AmountOutstandingCR] decimal(18, 2) NULL,
    CONSTRAINT [PK_DocumentFeeDisbursement] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentGroup] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Description] nvarchar(max) NULL,
    [DocumentTypeIds] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [IsQuickSearch] bit NULL,
    [QuickSearchText] nvarchar(max) NULL,
    CONSTRAINT [PK_DocumentGroup] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentLegal] (
    [DocFeeCrossRefLookup] uniqueidentifier NOT NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NULL,
    [Legal] nvarchar(max) NULL,
    [CaseNumber] nvarchar(max) NULL,
    [ParcelId] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DocLegal] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [Section] nvarchar(max) NULL,
    [Township] nvarchar(max) NULL,
    [Range] nvarchar(max) NULL,
    [AddressLine1] nvarchar(max) NULL,
    [AddressLine2] nvarchar(max) NULL,
    [StreetNumber] nvarchar(max) NULL,
    [StreetName] nvarchar(max) NULL,
    [StreetSuffix] nvarchar(max) NULL,
    [StreetDirection] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [PlatBook] nvarchar(max) NULL,
    [PlatPage] nvarchar(max) NULL,
    [FolioNumber] nvarchar(max) NULL,
    [FolioType] nvarchar(max) NULL,
    [Lot] nvarchar(max) NULL,
    [Block] nvarchar(max) NULL,
    [Unit] nvarchar(max) NULL,
    [Building] nvarchar(max) NULL,
    [Subdivision] nvarchar(max) NULL,
    [Period] nvarchar(max) NULL,
    [Week] nvarchar(max) NULL,
    [Apt] nvarchar(max) NULL,
    [Tract] nvarchar(max) NULL,
    [Phase] nvarchar(max) NULL,
    [LandLot] nvarchar(max) NULL,
    [District] nvarchar(max) NULL,
    [PropertySection] nvarchar(max) NULL,
    [Condo] nvarchar(max) NULL,
    [SUBID] nvarchar(max) NULL,
    [NENE] bit NULL,
    [NWNE] bit NULL,
    [SENE] bit NULL,
    [SWNE] bit NULL,
    [NENW] bit NULL,
    [NWNW] bit NULL,
    [SENW] bit NULL,
    [SWNW] bit NULL,
    [NESE] bit NULL,
    [NWSE] bit NULL,
    [SESE] bit NULL,
    [SWSE] bit NULL,
    [NESW] bit NULL,
    [NWSW] bit NULL,
    [SESW] bit NULL,
    [SWSW] bit NULL,
    [Sequence] int NULL,
    [OwnerName] nvarchar(max) NULL,
    [Jurisdiction] nvarchar(max) NULL,
    [LevyCode] nvarchar(max) NULL,
    [ShortPlatNumber] nvarchar(max) NULL,
    [RightOfWay] nvarchar(max) NULL,
    [Easement] nvarchar(max) NULL,
    [LegalTitle] nvarchar(max) NULL,
    [RegisteredLand] bit NULL,
    [OwnerAddress1] nvarchar(max) NULL,
    [OwnerAddress2] nvarchar(max) NULL,
    [OwnerStreetNumber] nvarchar(max) NULL,
    [OwnerStreetName] nvarchar(max) NULL,
    [OwnerStreetSuffix] nvarchar(max) NULL,
    [OwnerStreetDirection] nvarchar(max) NULL,
    [OwnerCity] nvarchar(max) NULL,
    [OwnerState] nvarchar(max) NULL,
    [OwnerZip] nvarchar(max) NULL,
    [TextField1] nvarchar(max) NULL,
    [TextField2] nvarchar(max) NULL,
    [TextField3] nvarchar(max) NULL,
    [TextField4] nvarchar(max) NULL,
    [TextField5] nvarchar(max) NULL,
    [DocumentLegalLookupID] bigint NULL,
    [GroupNumber] int NULL,
    [TemplateId] bigint NULL,
    [PropertyType] nvarchar(max) NULL,
    [TextField6] nvarchar(max) NULL,
    [TextField7] nvarchar(max) NULL,
    [TextField8] nvarchar(max) NULL,
    [TextField9] nvarchar(max) NULL,
    [TextField10] nvarchar(max) NULL,
    [TextField11] nvarchar(max) NULL,
    [TextField12] nvarchar(max) NULL,
    [TextField13] nvarchar(max) NULL,
    [TextField14] nvarchar(max) NULL,
    [TextField15] nvarchar(max) NULL,
    [TextField16] nvarchar(max) NULL,
    [TextField17] nvarchar(max) NULL,
    [TextField18] nvarchar(max) NULL,
    [TextField19] nvarchar(max) NULL,
    [TextField20] nvarchar(max) NULL,
    [TextField21] nvarchar(max) NULL,
    [TextField22] nvarchar(max) NULL,
    [TextField23] nvarchar(max) NULL,
    [TextField24] nvarchar(max) NULL,
    [TextField25] nvarchar(max) NULL,
    [Confidential] bit NULL,
    CONSTRAINT [PK_DocumentLegal] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentName] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NOT NULL,
    [LastName] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [PrefixName] nvarchar(max) NULL,
    [SuffixName] nvarchar(max) NULL,
    [FullName] nvarchar(max) NULL,
    [NameSequence] int NULL,
    [NameType] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DeletedAfterVerify] bit NOT NULL,
    [AddedAfterVerify] bit NOT NULL,
    [VerifiedByUserId] bigint NULL,
    [VerifiedDate] datetime NULL,
    [IndexName] nvarchar(max) NULL,
    [VerifyName] nvarchar(max) NULL,
    [VerifierResult] nvarchar(max) NULL,
    [CompressedName] nvarchar(max) NULL,
    [LastNameSoundex] nvarchar(max) NULL,
    [GroupNumber] int NULL,
    [Confidential] bit NULL,
    CONSTRAINT [PK_DocumentName] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentReference] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NULL,
    [DocumentRefId] bigint NULL,
    [DisplayText] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CFNKeyPunch] nvarchar(max) NULL,
    [BookKeyPunch] nvarchar(max) NULL,
    [PageKeyPunch] nvarchar(max) NULL,
    [ReferenceSequence] int NULL,
    [DeletedAfterVerify] bit NULL,
    [AddedAfterVerify] bit NULL,
    [VerifiedByUserId] bigint NULL,
    [VerifiedDate] datetime NULL,
    [IndexDisplayText] nvarchar(max) NULL,
    [IndexDocumentRefId] bigint NULL,
    [VerifyDisplayText] nvarchar(max) NULL,
    [VerifyDocumentRefId] bigint NULL,
    [VerifierResult] nvarchar(max) NULL,
    [GroupNumber] int NULL,
    [Confidential] bit NULL,
    CONSTRAINT [PK_DocumentReference] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentType] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Active] bit NULL,
    [BookId] bigint NULL,
    [StateCode] nvarchar(max) NULL,
    [PublicSecurity] int NULL,
    [Recordable] bit NULL,
    [ComplexityLevel] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DocLegalFormula] nvarchar(max) NULL,
    [HideFromWeb] bit NULL,
    [Category] int NULL,
    [ProgramControl] nvarchar(max) NULL,
    [ReportCategory] nvarchar(max) NULL,
    [GLNumberId] bigint NULL,
    [Redaction] bit NULL,
    [SightVerify] bit NULL,
    [DocLinkNamePull] int NULL,
    [DocLinkPullLegal] bit NULL,
    [IsMarriageDoc] bit NULL,
    [PreventBelmeTroing] bit NULL,
    [IndexingComplexityLevel] int NULL,
    [AllowTransferForm] bit NULL,
    [DefaultSaveFormat] int NULL,
    [SendToAssessor] bit NULL,
    [WebFilter] int NULL,
    [ForceIntoIndexQueue] bit NULL,
    [ConfidentialVerbiage] nvarchar(max) NULL,
    [NumberOfLabelCopies] int NULL,
    [EndorsementId] bigint NULL,
    [EndorsementMiddlePageId] bigint NULL,
    [EndorsementLastPageId] bigint NULL,
    [TransferFormSequenceId] bigint NULL,
    [ChildDocumentTypeId] bigint NULL,
    [EndorsementLabelId] bigint NULL,
    [PrintLabelPerPage] bit NULL,
    [MarriageAssignCfnAtPost] bit NULL,
    [WebHidePages] nvarchar(max) NULL,
    [ShowMargins] bit NULL,
    [RegisteredLand] bit NULL,
    [EndorsementCoverPageId] bigint NULL,
    [EndorsementTrailingPageId] bigint NULL,
    [belmeTroWebPrompt] nvarchar(max) NULL,
    [AutoIndex] bit NULL,
    [DisallowFillPage] bit NULL,
    [RequireGroupLegal] bit NULL,
    [BookNumberSequenceId] bigint NULL,
    [PageNumberSequenceId] bigint NULL,
    [CFNSequenceId] bigint NULL,
    [MaxPageCount] int NULL,
    [AllowedOveragePageCount] int NULL,
    [QCAllNotAllowed] bit NULL,
    [RightName] nvarchar(max) NULL,
    [belmeTroPriority] int NULL,
    [FreeViewOnWeb] bit NULL,
    [BlindKeyVerifyDocType] bit NULL,
    [TransactionAlert] nvarchar(max) NULL,
    [EndorsementCopyLabelId] bigint NULL,
    [WebHideFromFeeCalculator] bit NULL,
    [PreventInternalBelmeTroing] bit NULL,
    [HideFromPFA] bit NULL,
    CONSTRAINT [PK_DocumentType] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentTypeFee] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentTypeId] bigint NULL,
    [FeeId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [StartEffectiveDate] datetime NULL,
    [EndEffectiveDate] datetime NULL,
    CONSTRAINT [PK_DocumentTypeFee] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentTypeField] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentTypeId] bigint NOT NULL,
    [FieldName] nvarchar(max) NULL,
    [Prompt] nvarchar(max) NULL,
    [DefaultValue] nvarchar(max) NULL,
    [DisplayOrder] int NULL,
    [RequiredForRecording] bit NOT NULL,
    [RequiredForIndexing] bit NOT NULL,
    [HideFromSearch] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [BlindKeyVerify] bit NULL,
    [LegalGroup] int NULL,
    [SpanishPrompt] nvarchar(max) NULL,
    [EnglishPromptHelper] nvarchar(max) NULL,
    [SpanishPromptHelper] nvarchar(max) NULL,
    [FormatMask] nvarchar(max) NULL,
    [ComboList] nvarchar(max) NULL,
    [LimitToComboList] bit NULL,
    [LegalRange] bit NULL,
    [BelmeTroMapping] nvarchar(max) NULL,
    [MaxLength] int NULL,
    [ValidCharacters] nvarchar(max) NULL,
    [Tooltip] nvarchar(max) NULL,
    [AvailableForBelmeTro] bit NULL,
    [RequiredForBelmeTro] bit NULL,
    [VerifyReadOnly] bit NULL,
    [RequiredForBulkScan] bit NULL,
    [ChinesePrompt] nvarchar(max) NULL,
    [ChinesePromptHelper] nvarchar(max) NULL,
    [NumericFieldNumericFormat] nvarchar(max) NULL,
    [NumericFieldNumberofDigits] int NULL,
    [NumericFieldMinimumValue] int NULL,
    [NumericFieldMaximumValue] int NULL,
    [NumericFieldSmallChange] int NULL,
    [NumericFieldLargeChange] int NULL,
    CONSTRAINT [PK_DocumentTypeField] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Endorsement] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [EndorsementText] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [XLoc] int NULL,
    [YLoc] int NULL,
    [FontSize] int NULL,
    [FontName] nvarchar(max) NULL,
    [TextColor] nvarchar(max) NULL,
    [AnnotationTextDirection] nvarchar(max) NULL,
    [AddWhiteSpace] bit NULL,
    [PreserveOriginalImageDimensions] bit NULL,
    [PageSideToApplyAnnotation] nvarchar(max) NULL,
    [SequenceNumber] int NOT NULL,
    [ImageFile] nvarchar(max) NULL,
    [HorzTextOffset] int NULL,
    [IsHtml] bit NULL,
    [IsBarcode] bit NULL,
    [PrinterType] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    CONSTRAINT [PK_Endorsement] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Fee] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [FeeBasedOn] nvarchar(max) NULL,
    [RoundToNearest] int NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CalcLog] nvarchar(max) NULL,
    [TotalAmount] decimal(18, 2) NOT NULL,
    [DisburseAmount] decimal(18, 2) NOT NULL,
    [ReceiptAmount] decimal(18, 2) NOT NULL,
    [ProgramControl] nvarchar(max) NULL,
    [AgentWaive] bit NULL,
    [RbelmeTroWaive] bit NULL,
    [FeeSequenceId] bigint NULL,
    [Mandatory] bit NULL,
    [Active] bit NULL,
    [ReportCategory] nvarchar(max) NULL,
    CONSTRAINT [PK_Fee] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[FeeDisbursement] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [FeeId] bigint NULL,
    [GLNumberId] bigint NULL,
    [StartDate] datetime NOT NULL,
    [EndDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [VariableName] nvarchar(max) NULL,
    [BaseValue] decimal(18, 2) NOT NULL,
    [DateVariable] datetime NOT NULL,
    [FormulaFunction] nvarchar(max) NULL,
    [CalcBasedOn] nvarchar(max) NULL,
    [VariableType] int NOT NULL,
    [CalculatedAmount] decimal(18, 2) NOT NULL,
    [OverridenAmount] decimal(18, 2) NOT NULL,
    [Overriden] bit NOT NULL,
    [MinAmount] decimal(18, 2) NOT NULL,
    [MaxAmount] decimal(18, 2) NOT NULL,
    [AddToTotal] bit NOT NULL,
    [Disburse] bit NOT NULL,
    [ShowToUser] bit NOT NULL,
    [DisplayOrder] int NOT NULL,
    [CalculationDetail] nvarchar(max) NULL,
    [ReportCategory] nvarchar(max) NULL,
    [CanDefer] bit NULL,
    [GLReMap] int NULL,
    [GroupText] nvarchar(max) NULL,
    [GroupCol] int NULL,
    [GroupSequence] int NULL,
    CONSTRAINT [PK_FeeDisbursement] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[GLNumber] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [GLNumber1] nvarchar(max) NULL,
    [DebitGLId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ReportCategory] nvarchar(max) NULL,
    [AgentId] bigint NULL,
    [AccountNumber] nvarchar(max) NULL,
    [FundNumber] nvarchar(max) NULL,
    [CostCenter] nvarchar(max) NULL,
    [Bars] nvarchar(max) NULL,
    [Location] nvarchar(max) NULL,
    [RefNumber1] nvarchar(max) NULL,
    [RefNumber2] nvarchar(max) NULL,
    [RefNumber3] nvarchar(max) NULL,
    [RefNumber4] nvarchar(max) NULL,
    CONSTRAINT [PK_GLNumber] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[LoginHistory] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [HostAddress] nvarchar(max) NULL,
    [LoginSource] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_LoginHistory] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Order] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [AgentId] bigint NULL,
    [OrderName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [PhoneNumber] nvarchar(max) NULL,
    [ContactName] nvarchar(max) NULL,
    [ProcessDirections] nvarchar(max) NULL,
    [OrderSource] nvarchar(max) NULL,
    [Bin] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [DocumentCount] int NULL,
    [LockByUserId] int NULL,
    [LockDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [TransactionType] int NULL,
    [ReturnCode] nvarchar(max) NULL,
    [BelmeTroOrder] bit NULL,
    [WillCall] nvarchar(max) NULL,
    [AttentionTo] nvarchar(max) NULL,
    [DoNotPrintAgentMailLabel] bit NULL,
    [Location] nvarchar(max) NULL,
    [WebUserId] bigint NULL,
    [SubmitterID] nvarchar(max) NULL,
    [ParticipantID] nvarchar(max) NULL,
    [SubmitterCompanyName] nvarchar(max) NULL,
    [SubmitterContactName] nvarchar(max) NULL,
    [ParticipantCompanyName] nvarchar(max) NULL,
    [ParticipantContactName] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [LockWorkstation] nvarchar(max) NULL,
    [Department] nvarchar(max) NULL,
    [AgentContactId] bigint NULL,
    [LedgerBalance] decimal(18, 2) NULL,
    [PrevTransferOrderId] bigint NULL,
    [NextTransferOrderId] bigint NULL,
    [BondStatus] nvarchar(max) NULL,
    [Stage] int NULL,
    [DocToStampId] bigint NOT NULL,
    [CheckImageMessage] nvarchar(max) NULL,
    [Retries] int NOT NULL,
    [DataInGoodState] bit NOT NULL,
    [StartTime] datetime NOT NULL,
    CONSTRAINT [PK_Order] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[OrderMiscellaneou] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OrderId] bigint NULL,
    [DocumentTypeId] bigint NULL,
    [Comments] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Consideration1] decimal(18, 2) NULL,
    CONSTRAINT [PK_OrderMiscellaneou] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Override] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OverrideType] nvarchar(max) NULL,
    [OverrideReason] nvarchar(max) NULL,
    [OverrideByUserId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [OrderId] bigint NULL,
    CONSTRAINT [PK_Override] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[PaymentType] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [ReportCategory] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [RefundFeeId] bigint NULL,
    [OverageFeeId] bigint NULL,
    [EndorsementId] bigint NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [GLNumberId] bigint NULL,
    [OutsideCCFormula] nvarchar(max) NULL,
    [ACHHold] bit NULL,
    [WebHelpMessage] nvarchar(max) NULL,
    [AvailableForBelmetroWeb] bit NULL,
    CONSTRAINT [PK_PaymentType] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Query] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [QueryType] nvarchar(max) NULL,
    [QueryText] nvarchar(max) NULL,
    [QueryGroup] nvarchar(max) NULL,
    [RightName] nvarchar(max) NULL,
    [ProgramControl] nvarchar(max) NULL,
    [Printer] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ShowOnWeb] bit NULL,
    CONSTRAINT [PK_Query] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[QueryParameter] (
    [ParamValue] nvarchar(max) NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [QueryId] bigint NULL,
    [Parameter] nvarchar(max) NULL,
    [Prompt] nvarchar(max) NULL,
    [ParameterType] nvarchar(max) NULL,
    [Required] bit NULL,
    [ComboListValue] nvarchar(max) NULL,
    [DefaultValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [GroupName] nvarchar(max) NULL,
    CONSTRAINT [PK_QueryParameter] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Receipt] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [AgentId] bigint NULL,
    [ReceiptName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [ReceiptNumber] bigint NULL,
    [CashierByUserId] bigint NULL,
    [CashierDate] datetime NULL,
    [VoidByUserId] bigint NULL,
    [VoidDate] datetime NULL,
    [VoidedReceiptId] bigint NULL,
    [LockByUserId] bigint NULL,
    [LockDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PriorCashierDate] datetime NULL,
    [AllowOneTimeOrigDayRevision] bit NULL,
    [WillCall] nvarchar(max) NULL,
    [AttentionTo] nvarchar(max) NULL,
    [EscrowBalanceBefore] decimal(18, 2) NULL,
    [EscrowAmountApplied] decimal(18, 2) NULL,
    [EscrowBalanceAfter] decimal(18, 2) NULL,
    [Location] nvarchar(max) NULL,
    [ACHHoldStatus] int NULL,
    [ACHPrevCashierDate] datetime NULL,
    [ACHPrevCasheirByID] bigint NULL,
    [Notes] nvarchar(max) NULL,
    [Printed] bit NULL,
    [OriginalCashierDate] datetime NULL,
    [PostCount] int NULL,
    [TellerLastReceiptNumber] nvarchar(max) NULL,
    [TellerLastReceiptCashier] nvarchar(max) NULL,
    [TellerAllReceiptNumber] nvarchar(max) NULL,
    [TellerAllReceiptCashier] nvarchar(max) NULL,
    CONSTRAINT [PK_Receipt] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ReceiptPayment] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ReceiptId] bigint NULL,
    [PaymentTypeId] bigint NULL,
    [PaymentAmountTendered] decimal(18, 2) NULL,
    [PaymentAmount] decimal(18, 2) NULL,
    [Refund] decimal(18, 2) NULL,
    [Change] decimal(18, 2) NULL,
    [Overage] decimal(18, 2) NULL,
    [ReferenceNumber] nvarchar(max) NULL,
    [Signature] varbinary(max) NULL,
    [Status] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [GLNumberId] bigint NULL,
    [CloseOutId] bigint NULL,
    [UVPaymentAmount] decimal(18, 2) NULL,
    [AuthorizationCode] nvarchar(max) NULL,
    [Info] nvarchar(max) NULL,
    [DLNumber] nvarchar(max) NULL,
    [OutsideCreditCardFee] decimal(18, 2) NULL,
    [CreditCardPhoneNumber] nvarchar(max) NULL,
    [CreditCardFirstName] nvarchar(max) NULL,
    [CreditCardLastName] nvarchar(max) NULL,
    [InvoiceOrderId] bigint NULL,
    [ACHPrevReferenceNumber] nvarchar(max) NULL,
    [Payor] nvarchar(max) NULL,
    [NSF] bit NULL,
    [PayorAddress1] nvarchar(max) NULL,
    [PayorAddress2] nvarchar(max) NULL,
    [PayorCity] nvarchar(max) NULL,
    [PayorState] nvarchar(max) NULL,
    [PayorZip] nvarchar(max) NULL,
    [PaymentToken] nvarchar(max) NULL,
    [ExternalRequest] nvarchar(max) NULL,
    [PayorLine2] nvarchar(max) NULL,
    [PayorLine3] nvarchar(max) NULL,
    [PayorLine4] nvarchar(max) NULL,
    [PayorCareOf] nvarchar(max) NULL,
    CONSTRAINT [PK_ReceiptPayment] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Right] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [RightName] nvarchar(max) NULL,
    [RightDescription] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Right] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Role] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [RoleName] nvarchar(max) NULL,
    [RoleDescription] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Role] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[SequenceNumber] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [SequenceNumber1] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Prefix] nvarchar(max) NULL,
    [Format] nvarchar(max) NULL,
    CONSTRAINT [PK_SequenceNumber] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Suspense] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OrderId] bigint NULL,
    [SuspendByUserId] bigint NULL,
    [SuspendDate] datetime NULL,
    [Reason] nvarchar(max) NULL,
    [UnsuspendByUserId] bigint NULL,
    [UnsuspendDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [SuspenseCodeId] bigint NOT NULL,
    [DocumentId] bigint NULL,
    [Location] nvarchar(max) NULL,
    CONSTRAINT [PK_Suspense] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[User] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [UserName] nvarchar(max) NULL,
    [PasswordHash] nvarchar(max) NULL,
    [PasswordSalt] int NOT NULL,
    [PromptForNewPassword] bit NOT NULL,
    [SecurityQuestion] nvarchar(max) NULL,
    [SecurityAnswer] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [AddressLine1] nvarchar(max) NULL,
    [AddressLine2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [ZipCode] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Website] nvarchar(max) NULL,
    [PhoneNumber] nvarchar(max) NULL,
    [LoginCount] int NULL,
    [InvalidLoginAttempts] int NULL,
    [IsLockedOut] bit NULL,
    [IsTermsOfUseAgreed] bit NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [AgentId] bigint NULL,
    [ComplexityLevel] int NULL,
    [IndexingComplexityLevel] int NULL,
    [IndexingAgencyId] nvarchar(max) NULL,
    [IndexingIndexerId] nvarchar(max) NULL,
    [IncludeIndexingIDsInExport] bit NULL,
    CONSTRAINT [PK_User] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[UserRole] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [UserId] bigint NOT NULL,
    [RoleId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_UserRole] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[AppVersion] (
    [DBVersion] nvarchar(max) NULL,
    [WindowsVersion] nvarchar(max) NULL,
    [WebVersion] nvarchar(max) NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_AppVersion] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Setting] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [SettingKey] nvarchar(max) NULL,
    [SettingValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Category] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    CONSTRAINT [PK_Setting] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[RoleRight] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [RoleId] bigint NOT NULL,
    [RightId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_RoleRight] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[SourceCode] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [FilingDate] datetime NULL,
    [Location] nvarchar(max) NULL,
    CONSTRAINT [PK_SourceCode] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentImage] (
    [UnDeleted] bit NOT NULL,
    [AllowRemoveStamp] bit NOT NULL,
    [AllowAddStamp] bit NOT NULL,
    [IsImageDirty] bit NOT NULL,
    [ImageWasReplacedSoDoNotTryToRemoveStamp] bit NOT NULL,
    [IsASplashPage] bit NOT NULL,
    [OldImageSequence] int NOT NULL,
    [TempOriginalImageBytes] varbinary(max) NULL,
    [TempImageBytes] varbinary(max) NULL,
    [OldPageCount] int NOT NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NOT NULL,
    [ImageType] nvarchar(max) NULL,
    [ImageSequence] int NULL,
    [ImageShare] nvarchar(max) NULL,
    [ImagePath] nvarchar(max) NULL,
    [ImageExtension] nvarchar(max) NULL,
    [ImageBytes] varbinary(max) NULL,
    [Security] int NULL,
    [Redacted] bit NULL,
    [Endorsed] bit NULL,
    [BookNumber] nvarchar(max) NULL,
    [PageNumber] nvarchar(max) NULL,
    [ClerkFileNumber] nvarchar(max) NULL,
    [HasSignature] bit NULL,
    [BadImageQuality] bit NULL,
    [RescanImage] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [BookType] nvarchar(max) NULL,
    [HideFromWeb] bit NULL,
    [ImageSequenceDisplay] nvarchar(max) NULL,
    [Deleted] bit NULL,
    [RedactStatus] int NULL,
    [PageQC] bit NULL,
    [BestCopyPossible] bit NULL,
    [BadQCReason] nvarchar(max) NULL,
    [Annotations] nvarchar(max) NULL,
    [SaveFormat] int NULL,
    [SignaturePage] bit NULL,
    [LegalPage] bit NULL,
    [PreservePath] bit NULL,
    [Hash] nvarchar(max) NULL,
    [RedactionConfidence] tinyint NULL,
    CONSTRAINT [PK_DocumentImage] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[UserPreference] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [UserId] bigint NOT NULL,
    [SettingKey] nvarchar(max) NULL,
    [SettingValue] nvarchar(max) NULL,
    [Category] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Machine] nvarchar(max) NULL,
    CONSTRAINT [PK_UserPreference] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[WorkStation] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [LandmarkLoginID] bigint NULL,
    [LandmarkLoginUser] nvarchar(max) NULL,
    [LandmarkLoginFullName] nvarchar(max) NULL,
    [LandmarkVersion] nvarchar(max) NULL,
    [WorkstationName] nvarchar(max) NULL,
    [NetworkDomain] nvarchar(max) NULL,
    [NetworkLogin] nvarchar(max) NULL,
    [OSName] nvarchar(max) NULL,
    [OSEdition] nvarchar(max) NULL,
    [OSServicePack] nvarchar(max) NULL,
    [OSVersion] nvarchar(max) NULL,
    [OSBits] nvarchar(max) NULL,
    [ProcessorBits] nvarchar(max) NULL,
    [ProgramBits] nvarchar(max) NULL,
    [NETFrameWorkVersion] nvarchar(max) NULL,
    [ScreenResolution] nvarchar(max) NULL,
    [AvailableMemory] nvarchar(max) NULL,
    [TotalMemory] nvarchar(max) NULL,
    [InstallPath] nvarchar(max) NULL,
    [LandmarkMemoryUsage] nvarchar(max) NULL,
    [TotalHardDriveSpace] nvarchar(max) NULL,
    [AvailableHardDriveSpace] nvarchar(max) NULL,
    [FirstLogon] datetime NULL,
    [LastLogon] datetime NULL,
    [LastLogoff] datetime NULL,
    [LoggedOn] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CrystalViewerVersion] nvarchar(max) NULL,
    [CPU] nvarchar(max) NULL,
    [GraphicsCard] nvarchar(max) NULL,
    CONSTRAINT [PK_WorkStation] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ReceiptGL] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ReceiptId] bigint NULL,
    [DocumentFeeId] bigint NULL,
    [FeeId] bigint NULL,
    [FeeGLId] bigint NULL,
    [ReceiptPaymentId] bigint NULL,
    [PaymentTypeId] bigint NULL,
    [PaymentRefNum] nvarchar(max) NULL,
    [PaymentGLId] bigint NULL,
    [Amount] decimal(18, 2) NULL,
    [ReceiptDate] datetime NULL,
    [ReceiptByUserId] bigint NULL,
    [ReverseEntry] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DocumentID] bigint NULL,
    [DocumentFeeDisbursementId] bigint NULL,
    [OrderId] bigint NULL,
    [DeferredOrderId] bigint NULL,
    [AgentId] bigint NULL,
    [EscrowBalanceBefore] decimal(18, 2) NULL,
    [EscrowAmountApplied] decimal(18, 2) NULL,
    [EscrowBalanceAfter] decimal(18, 2) NULL,
    [Location] nvarchar(max) NULL,
    [ACHHoldStatus] int NULL,
    [ACHPrevCashierDate] datetime NULL,
    [ACHPrevCasheirByID] bigint NULL,
    [FeeGLAgentId] bigint NULL,
    [NSF] bit NULL,
    [ReverseId] bigint NULL,
    [CheckRequestId] bigint NULL,
    [CloseOutId] bigint NULL,
    CONSTRAINT [PK_ReceiptGL] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ReceiptOrder] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ReceiptId] bigint NULL,
    [OrderId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_ReceiptOrder] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[LogInfo] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [LogTime] datetime NULL,
    [LogCategory] nvarchar(max) NULL,
    [LogMessage] nvarchar(max) NULL,
    [LogType] nvarchar(max) NULL,
    [LogStack] nvarchar(max) NULL,
    [LogSource] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_LogInfo] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ReceiptPaymentImage] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ReceiptPaymentId] bigint NOT NULL,
    [ImageType] nvarchar(max) NULL,
    [ImageSequence] int NULL,
    [ImageShare] nvarchar(max) NULL,
    [ImagePath] nvarchar(max) NULL,
    [ImageExtension] nvarchar(max) NULL,
    [ImageBytes] varbinary(max) NULL,
    [Security] int NULL,
    [Redacted] bit NULL,
    [Endorsed] bit NULL,
    [BookType] nvarchar(max) NULL,
    [BookNumber] nvarchar(max) NULL,
    [PageNumber] nvarchar(max) NULL,
    [ClerkFileNumber] nvarchar(max) NULL,
    [HasSignature] bit NULL,
    [BadImageQuality] bit NULL,
    [RescanImage] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [HideFromWeb] bit NULL,
    CONSTRAINT [PK_ReceiptPaymentImage] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[WorkStationPrinter] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [WorkStationId] bigint NOT NULL,
    [PrinterName] nvarchar(max) NULL,
    [Report] bit NOT NULL,
    [Label] bit NOT NULL,
    [Image] bit NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_WorkStationPrinter] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[SuspenseCode] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_SuspenseCode] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Queue] (
    [Location] nvarchar(max) NULL,
    [OpenFromManageQueues] bit NOT NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [QueueType] int NULL,
    [DocumentId] bigint NULL,
    [Description] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [OwnerId] bigint NULL,
    [OwnerName] nvarchar(max) NULL,
    [CompleteDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Hold] bit NULL,
    [HoldId] bigint NULL,
    [HoldDate] datetime NULL,
    [OrderId] bigint NULL,
    CONSTRAINT [PK_Queue] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Redact] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [SourceImagePath] nvarchar(max) NULL,
    [DateSent] datetime NULL,
    [RedactionStatus] int NULL,
    [RedactedImagePath] nvarchar(max) NULL,
    [DateReturned] datetime NULL,
    [LastImageCheck] datetime NULL,
    [LastCheckInformation] nvarchar(max) NULL,
    [HasRedactions] bit NULL,
    [ErrorCode] int NULL,
    [ErrorInformation] nvarchar(max) NULL,
    [RedactKey] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Redact] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[BelmeTro] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [SubmitDate] datetime NULL,
    [ReturnDate] datetime NULL,
    [OrderId] bigint NULL,
    [Status] nvarchar(max) NULL,
    [Errors] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CrossRefID] bigint NULL,
    [PackageSubmittedS] nvarchar(max) NULL,
    [PackageReturnedS] nvarchar(max) NULL,
    [CrossRefNum] nvarchar(max) NULL,
    [ServiceHost] nvarchar(max) NULL,
    CONSTRAINT [PK_BelmeTro] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Schedule] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [IncludeData] bit NOT NULL,
    [IncludeImages] bit NOT NULL,
    [ExportFileType] nvarchar(max) NULL,
    [Pagination] nvarchar(max) NULL,
    [ImageType] nvarchar(max) NULL,
    [DateRangeType] nvarchar(max) NULL,
    [ExportConfidential] bit NOT NULL,
    [UsePerDayLayout] bit NULL,
    [HistoricalMode] bit NULL,
    [HistDate] datetime NULL,
    [DateRangeFrom] datetime NOT NULL,
    [DateRangeTo] datetime NOT NULL,
    [DirectoryFTP] int NOT NULL,
    [DirectoryLoc] nvarchar(max) NULL,
    [FTPSite] nvarchar(max) NULL,
    [UserName] nvarchar(max) NULL,
    [Password] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [NextRunDate] datetime NULL,
    [LastRunDate] datetime NULL,
    [Interval] nvarchar(max) NULL,
    [ExceptionMessage] nvarchar(max) NULL,
    [BookFrom] int NULL,
    [BookTo] int NULL,
    [BookType] nvarchar(max) NULL,
    [CFNFrom] bigint NULL,
    [CFNTo] bigint NULL,
    [ExportDocumentType] int NULL,
    [IncludeTargetPages] bit NULL,
    [Normal] bit NULL,
    [Original] bit NULL,
    [OnlyRedactedImages] bit NULL,
    [PageFrom] nvarchar(max) NULL,
    [PageTo] nvarchar(max) NULL,
    [BestCopyPossible] bit NULL,
    [DocumentGroupId] bigint NULL,
    [ContiguousMode] bit NULL,
    [LastSentVerifyThruDate] datetime NULL,
    [TransferForm] bit NULL,
    [QueryId] bigint NULL,
    [FtpPassive] bit NULL,
    [FtpSecure] bit NULL,
    [FtpSSHHostKey] nvarchar(max) NULL,
    [FtpCertificate] nvarchar(max) NULL,
    [FtpSecureType] nvarchar(max) NULL,
    [FtpPort] int NULL,
    [FtpDisableTransferResume] bit NULL,
    [AgentId] bigint NULL,
    [LastSentDate] datetime NULL,
    [PickUpMode] bit NULL,
    [ExcludeBackpostDocuments] bit NULL,
    [MarkConfidential] bit NULL,
    [ExportFileFormat] nvarchar(max) NULL,
    CONSTRAINT [PK_Schedule] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ScheduleHistory] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ScheduleId] bigint NOT NULL,
    [Options] nvarchar(max) NULL,
    [RunDate] datetime NULL,
    [Result] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_ScheduleHistory] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[WebUser] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [UserName] nvarchar(max) NULL,
    [PasswordHash] nvarchar(max) NULL,
    [PasswordSalt] int NOT NULL,
    [PromptForNewPassword] bit NOT NULL,
    [SecurityQuestion] nvarchar(max) NULL,
    [SecurityAnswer] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [AddressLine1] nvarchar(max) NULL,
    [AddressLine2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [ZipCode] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Website] nvarchar(max) NULL,
    [PhoneNumber] nvarchar(max) NULL,
    [LoginCount] int NULL,
    [InvalidLoginAttempts] int NULL,
    [IsLockedOut] bit NULL,
    [IsTermsOfUseAgreed] bit NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [AgentId] bigint NULL,
    [Country] nvarchar(max) NULL,
    [Authenticated] bit NULL,
    [SubscriberLevel] int NULL,
    [SubscriberPaidUp] bit NULL,
    [MasterAccountId] bigint NULL,
    [CompanyName] nvarchar(max) NULL,
    [PaidToDate] datetime NULL,
    [WantReceiptEmail] bit NULL,
    [SubscriptionBank] int NULL,
    [SubscriptionType] nvarchar(max) NULL,
    CONSTRAINT [PK_WebUser] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[AlphaPage] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [AlphaIndex] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [ImageShare] nvarchar(max) NULL,
    [ImagePath] nvarchar(max) NULL,
    [RollNumber] nvarchar(max) NULL,
    [ImageNumber] nvarchar(max) NULL,
    [SequenceNumber] int NULL,
    [IndexText] nvarchar(max) NULL,
    [QuickIndexText] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [NbSearchType] nvarchar(max) NULL,
    [NbIndexType] nvarchar(max) NULL,
    [NbSection] int NULL,
    [NbTown] int NULL,
    [NbRange] int NULL,
    [NbAdditionsNoFormat] nvarchar(max) NULL,
    [NbAdditions] nvarchar(max) NULL,
    [NbBook] nvarchar(max) NULL,
    [NbPage] nvarchar(max) NULL,
    [NbMigrationRevision] nvarchar(max) NULL,
    CONSTRAINT [PK_AlphaPage] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[FraudAlert] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [EMail] nvarchar(max) NULL,
    [PasswordHash] nvarchar(max) NULL,
    [PasswordSalt] int NULL,
    [FirstName] nvarchar(max) NULL,
    [LastName] nvarchar(max) NULL,
    [FullName] nvarchar(max) NULL,
    [Business] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [PhoneNumber] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [ParcelId] nvarchar(max) NULL,
    [LegalDescription] nvarchar(max) NULL,
    [Language] nvarchar(max) NULL,
    [SubscribeEmail] bit NULL,
    [LinkGuid] nvarchar(max) NULL,
    CONSTRAINT [PK_FraudAlert] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[BackPostBatch] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Status] int NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyByUserId] bigint NULL,
    [CompleteDate] datetime NULL,
    [StartWorkTime] datetime NULL,
    [Description] nvarchar(max) NULL,
    CONSTRAINT [PK_BackPostBatch] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[LookupList] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ListName] nvarchar(max) NULL,
    [ListValue] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Description] nvarchar(max) NULL,
    [StringValue] nvarchar(max) NULL,
    [IntegerValue] int NULL,
    [DateValue] datetime NULL,
    [DisplayOrder] int NULL,
    [Active] bit NULL,
    [Tooltip] nvarchar(max) NULL,
    CONSTRAINT [PK_LookupList] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Nickname] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(max) NULL,
    [Nickname1] nvarchar(max) NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyByUserId] bigint NULL,
    CONSTRAINT [PK_Nickname] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Agent] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [AgentName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [EscrowBalance] decimal(18, 2) NULL,
    [WaivbelmeTroingFees] bit NULL,
    [DefaultSource] nvarchar(max) NULL,
    [AllowChecks] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [AutoRedactBelmeTroImages] bit NULL,
    [BelmeTroPaymentType] int NULL,
    [WillCall] nvarchar(max) NULL,
    [AttentionTo] nvarchar(max) NULL,
    [CanEscrowPayment] bit NULL,
    [MinAllowedEscrowBalance] decimal(18, 2) NULL,
    [IsGovernment] bit NULL,
    [Phone] nvarchar(max) NULL,
    [Fax] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Active] bit NULL,
    [WebUser] bit NULL,
    [ACHRoutingNumber] nvarchar(max) NULL,
    [ACHAccountNumber] nvarchar(max) NULL,
    [CanDeferPayment] bit NULL,
    [AllowBelmeTroSubmission] bit NULL,
    [Location] nvarchar(max) NULL,
    [Exported] bit NULL,
    [Department] nvarchar(max) NULL,
    [AllowACH] bit NULL,
    [HideImagesFromWeb] bit NULL,
    [PreventDeleteBelmeTroDoc] bit NULL,
    CONSTRAINT [PK_Agent] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ZipCode] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ZipCode1] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [County] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_ZipCode] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Street] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [TaxDistrictCode] int NULL,
    [Street1] nvarchar(max) NULL,
    [Subdivision] nvarchar(max) NULL,
    [Map] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Street] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[TaxDistrict] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [TaxDistrictCode] int NULL,
    [DistrictName] nvarchar(max) NULL,
    [ContactName] nvarchar(max) NULL,
    [ContactEmail] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Incorporated] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_TaxDistrict] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[TaxDistrictMillage] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [TaxDistrictId] bigint NOT NULL,
    [Year] int NULL,
    [EntityName] nvarchar(max) NULL,
    [MilllageAmount] decimal(18, 2) NULL,
    [CommissionPercent] decimal(18, 2) NULL,
    [PayeeName] nvarchar(max) NULL,
    [Factor] decimal(18, 2) NULL,
    [ReportCalc] decimal(18, 2) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_TaxDistrictMillage] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ExportFile] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ExportFormat] nvarchar(max) NULL,
    [ExportFormatDesc] nvarchar(max) NULL,
    [AcceptanceCode] nvarchar(max) NULL,
    [ExportFileName] nvarchar(max) NULL,
    [ExportPending] bit NULL,
    [ExportFileNumber] bigint NULL,
    [LastExportDate] datetime NULL,
    [BackDate] datetime NULL,
    [BookTypes] nvarchar(max) NULL,
    [LastExportCFN] nvarchar(max) NULL,
    [LastReleasedClerkFileNumber] nvarchar(max) NULL,
    [ReleasedThroughDate] datetime NULL,
    [ReleasedThroughCFN] nvarchar(max) NULL,
    [ReleasedThroughBook] nvarchar(max) NULL,
    [ReleasedThroughPage] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [LastExportDatePrev] datetime NULL,
    [LastExportCFNPrev] nvarchar(max) NULL,
    [NONGaHistoricExport] bit NULL,
    [HistoricFromDate] datetime NULL,
    [HistoricToDate] datetime NULL,
    CONSTRAINT [PK_ExportFile] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentGA] (
    [TextField80] nvarchar(max) NULL,
    [SentToAssessorDate] datetime NULL,
    [ReleaseDate] datetime NULL,
    [GADocumentId] bigint NULL,
    [TextField59] nvarchar(max) NULL,
    [TextField60] nvarchar(max) NULL,
    [TextField61] nvarchar(max) NULL,
    [TextField62] nvarchar(max) NULL,
    [TextField63] nvarchar(max) NULL,
    [TextField64] nvarchar(max) NULL,
    [TextField65] nvarchar(max) NULL,
    [TextField66] nvarchar(max) NULL,
    [TextField67] nvarchar(max) NULL,
    [TextField68] nvarchar(max) NULL,
    [TextField69] nvarchar(max) NULL,
    [TextField70] nvarchar(max) NULL,
    [TextField71] nvarchar(max) NULL,
    [TextField72] nvarchar(max) NULL,
    [TextField73] nvarchar(max) NULL,
    [TextField74] nvarchar(max) NULL,
    [TextField75] nvarchar(max) NULL,
    [TextField76] nvarchar(max) NULL,
    [TextField77] nvarchar(max) NULL,
    [TextField78] nvarchar(max) NULL,
    [TextField79] nvarchar(max) NULL,
    [SearchDocumentId] bigint NULL,
    [Category] int NULL,
    [PrepByUserId] bigint NULL,
    [PrepByDate] datetime NULL,
    [IndexByUserId] bigint NULL,
    [IndexDate] datetime NULL,
    [VerifyByUserId] bigint NULL,
    [VerifyDate] datetime NULL,
    [Security] int NOT NULL,
    [AcknowledgementDate] datetime NULL,
    [FilingDate] datetime NULL,
    [RedactStatus] int NULL,
    [RedactKey] nvarchar(max) NULL,
    [RedactId] bigint NULL,
    [TextField1] nvarchar(max) NULL,
    [TextField2] nvarchar(max) NULL,
    [TextField3] nvarchar(max) NULL,
    [TextField4] nvarchar(max) NULL,
    [TextField5] nvarchar(max) NULL,
    [DateField2] datetime NULL,
    [DateField3] datetime NULL,
    [DateField4] datetime NULL,
    [DateField5] datetime NULL,
    [DateField6] datetime NULL,
    [DateField7] datetime NULL,
    [DateField8] datetime NULL,
    [DateField9] datetime NULL,
    [DateField10] datetime NULL,
    [BitField1] bit NULL,
    [BitField2] bit NULL,
    [BitField3] bit NULL,
    [BitField4] bit NULL,
    [BitField5] bit NULL,
    [BitField6] bit NULL,
    [BitField7] bit NULL,
    [BitField8] bit NULL,
    [BitField9] bit NULL,
    [BitField10] bit NULL,
    [ComboField1] nvarchar(max) NULL,
    [ComboField2] nvarchar(max) NULL,
    [ComboField3] nvarchar(max) NULL,
    [ComboField4] nvarchar(max) NULL,
    [ComboField5] nvarchar(max) NULL,
    [ComboField6] nvarchar(max) NULL,
    [ComboField7] nvarchar(max) NULL,
    [ComboField8] nvarchar(max) NULL,
    [ComboField9] nvarchar(max) NULL,
    [ComboField10] nvarchar(max) NULL,
    [CommandField1] bit NULL,
    [CommandField2] bit NULL,
    [CommandField3] bit NULL,
    [CommandField4] bit NULL,
    [CommandField5] bit NULL,
    [CommandField6] bit NULL,
    [CommandField7] bit NULL,
    [CommandField8] bit NULL,
    [CommandField9] bit NULL,
    [CommandField10] bit NULL,
    [RbelmetroCorrection] int NULL,
    [CopyInfo] nvarchar(max) NULL,
    [RecordByUserId] bigint NULL,
    [TextField26] nvarchar(max) NULL,
    [TextField27] nvarchar(max) NULL,
    [TextField28] nvarchar(max) NULL,
    [TextField29] nvarchar(max) NULL,
    [TextField30] nvarchar(max) NULL,
    [TextField31] nvarchar(max) NULL,
    [TextField32] nvarchar(max) NULL,
    [TextField33] nvarchar(max) NULL,
    [TextField34] nvarchar(max) NULL,
    [TextField35] nvarchar(max) NULL,
    [TextField36] nvarchar(max) NULL,
    [IndexStatus] int NULL,
    [ParentDocId] bigint NULL,
    [BackPostBatchId] bigint NULL,
    [ScanDate] datetime NULL,
    [ScanByUserId] bigint NULL,
    [ImageQCDate] datetime NULL,
    [ImageQCByUserId] bigint NULL,
    [ReturnDate] datetime NULL,
    [ReturnByUserId] bigint NULL,
    [ScanLocation] nvarchar(max) NULL,
    [ScanDuration] int NULL,
    [PrepLocation] nvarchar(max) NULL,
    [PrepDuration] int NULL,
    [ImageQCLocation] nvarchar(max) NULL,
    [ImageQCDuration] int NULL,
    [CashierLocation] nvarchar(max) NULL,
    [CashierDuration] int NULL,
    [ReturnLocation] nvarchar(max) NULL,
    [ReturnDuration] int NULL,
    [IndexLocation] nvarchar(max) NULL,
    [IndexDuration] int NULL,
    [VerifyLocation] nvarchar(max) NULL,
    [VerifyDuration] int NULL,
    [FullServiceLocation] nvarchar(max) NULL,
    [FullServiceDuration] int NULL,
    [BackPostIndexLocation] nvarchar(max) NULL,
    [BackPostIndexDuration] int NULL,
    [BackPostVerifyLocation] nvarchar(max) NULL,
    [BackPostVerifyDuration] int NULL,
    [BelmeTroLocation] nvarchar(max) NULL,
    [BelmeTroDuration] int NULL,
    [MarriageLocation] nvarchar(max) NULL,
    [MarriageDuration] int NULL,
    [PassportLocation] nvarchar(max) NULL,
    [PassportDuration] int NULL,
    [SearchLocation] nvarchar(max) NULL,
    [SearchDuration] int NULL,
    [TextField38] nvarchar(max) NULL,
    [TextField39] nvarchar(max) NULL,
    [TextField40] nvarchar(max) NULL,
    [TextField41] nvarchar(max) NULL,
    [TextField42] nvarchar(max) NULL,
    [TextField43] nvarchar(max) NULL,
    [TextField44] nvarchar(max) NULL,
    [TextField45] nvarchar(max) NULL,
    [TextField46] nvarchar(max) NULL,
    [TextField47] nvarchar(max) NULL,
    [TextField48] nvarchar(max) NULL,
    [TextField49] nvarchar(max) NULL,
    [TextField50] nvarchar(max) NULL,
    [TextField51] nvarchar(max) NULL,
    [TextField52] nvarchar(max) NULL,
    [TextField53] nvarchar(max) NULL,
    [TextField54] nvarchar(max) NULL,
    [TextField55] nvarchar(max) NULL,
    [TextField56] nvarchar(max) NULL,
    [TextField57] nvarchar(max) NULL,
    [TextField58] nvarchar(max) NULL,
    [BookNumber] nvarchar(max) NULL,
    [PageNumber] nvarchar(max) NULL,
    [ClerkFileNumber] nvarchar(max) NULL,
    [RecordDate] datetime NULL,
    [DirectDocumentNameId] bigint NULL,
    [ReverseDocumentNameId] bigint NULL,
    [ReturnName] nvarchar(max) NULL,
    [ReturnAddress1] nvarchar(max) NULL,
    [ReturnAddress2] nvarchar(max) NULL,
    [ReturnCity] nvarchar(max) NULL,
    [ReturnState] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ReturnZip] nvarchar(max) NULL,
    [Notes] nvarchar(max) NULL,
    [DocumentSequence] int NULL,
    [BookType] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OrderId] bigint NOT NULL,
    [DocumentTypeId] bigint NOT NULL,
    [PageCount] int NULL,
    [NameCount] int NULL,
    [Consideration1] decimal(18, 2) NULL,
    [Consideration2] decimal(18, 2) NULL,
    [PublicSecurity] int NULL,
    [DeferredLocation] nvarchar(max) NULL,
    [DeferredDuration] int NULL,
    [ElectronicRequestLocation] nvarchar(max) NULL,
    [ElectronicRequestDuration] int NULL,
    [PaperRequestLocation] nvarchar(max) NULL,
    [PaperRequestDuration] int NULL,
    [DateField11] datetime NULL,
    [DateField12] datetime NULL,
    [DateField13] datetime NULL,
    [DateField14] datetime NULL,
    [DateField15] datetime NULL,
    [DateField16] datetime NULL,
    [DateField17] datetime NULL,
    [DateField18] datetime NULL,
    [DateField19] datetime NULL,
    [DateField20] datetime NULL,
    [TextField37] nvarchar(max) NULL,
    [TextField6] nvarchar(max) NULL,
    [TextField7] nvarchar(max) NULL,
    [TextField8] nvarchar(max) NULL,
    [TextField9] nvarchar(max) NULL,
    [TextField10] nvarchar(max) NULL,
    [TextField11] nvarchar(max) NULL,
    [TextField12] nvarchar(max) NULL,
    [TextField13] nvarchar(max) NULL,
    [TextField14] nvarchar(max) NULL,
    [TextField15] nvarchar(max) NULL,
    [TextField16] nvarchar(max) NULL,
    [TextField17] nvarchar(max) NULL,
    [TextField18] nvarchar(max) NULL,
    [TextField19] nvarchar(max) NULL,
    [TextField20] nvarchar(max) NULL,
    [TextField21] nvarchar(max) NULL,
    [TextField22] nvarchar(max) NULL,
    [TextField23] nvarchar(max) NULL,
    [TextField24] nvarchar(max) NULL,
    [TextField25] nvarchar(max) NULL,
    [DateField1] datetime NULL,
    CONSTRAINT [PK_DocumentGA] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentLegalGA] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NULL,
    [Legal] nvarchar(max) NULL,
    [CaseNumber] nvarchar(max) NULL,
    [ParcelId] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DocLegal] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [Section] nvarchar(max) NULL,
    [Township] nvarchar(max) NULL,
    [Range] nvarchar(max) NULL,
    [AddressLine1] nvarchar(max) NULL,
    [AddressLine2] nvarchar(max) NULL,
    [StreetNumber] nvarchar(max) NULL,
    [StreetName] nvarchar(max) NULL,
    [StreetSuffix] nvarchar(max) NULL,
    [StreetDirection] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [PlatBook] nvarchar(max) NULL,
    [PlatPage] nvarchar(max) NULL,
    [FolioNumber] nvarchar(max) NULL,
    [FolioType] nvarchar(max) NULL,
    [Lot] nvarchar(max) NULL,
    [Block] nvarchar(max) NULL,
    [Unit] nvarchar(max) NULL,
    [Building] nvarchar(max) NULL,
    [Subdivision] nvarchar(max) NULL,
    [Period] nvarchar(max) NULL,
    [Week] nvarchar(max) NULL,
    [Apt] nvarchar(max) NULL,
    [Tract] nvarchar(max) NULL,
    [Phase] nvarchar(max) NULL,
    [LandLot] nvarchar(max) NULL,
    [District] nvarchar(max) NULL,
    [PropertySection] nvarchar(max) NULL,
    [Condo] nvarchar(max) NULL,
    [SUBID] nvarchar(max) NULL,
    [GADocumentId] bigint NULL,
    CONSTRAINT [PK_DocumentLegalGA] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentNameGA] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NOT NULL,
    [LastName] nvarchar(max) NULL,
    [FirstName] nvarchar(max) NULL,
    [MiddleName] nvarchar(max) NULL,
    [PrefixName] nvarchar(max) NULL,
    [SuffixName] nvarchar(max) NULL,
    [FullName] nvarchar(max) NULL,
    [NameSequence] int NULL,
    [NameType] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DeletedAfterVerify] bit NOT NULL,
    [AddedAfterVerify] bit NOT NULL,
    [VerifiedByUserId] bigint NULL,
    [VerifiedDate] datetime NULL,
    [IndexName] nvarchar(max) NULL,
    [VerifyName] nvarchar(max) NULL,
    [VerifierResult] nvarchar(max) NULL,
    [CompressedName] nvarchar(max) NULL,
    [LastNameSoundex] nvarchar(max) NULL,
    [GADocumentId] bigint NULL,
    CONSTRAINT [PK_DocumentNameGA] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentReferenceGA] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentId] bigint NULL,
    [DocumentRefId] bigint NULL,
    [DisplayText] nvarchar(max) NULL,
    [CFNKeyPunch] nvarchar(max) NULL,
    [BookKeyPunch] nvarchar(max) NULL,
    [PageKeyPunch] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [GADocumentId] bigint NULL,
    [ReferenceSequence] int NULL,
    CONSTRAINT [PK_DocumentReferenceGA] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[PrintHistory] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [MasterUserId] bigint NULL,
    [DocumentId] bigint NULL,
    [PrintDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [UserId] bigint NULL,
    CONSTRAINT [PK_PrintHistory] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[SubscriptionHistory] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [MasterUserId] bigint NULL,
    [PriorPaidToDate] datetime NULL,
    [PriorSubscriptionBank] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_SubscriptionHistory] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentLegalLookup] (
    [TextField4] nvarchar(max) NULL,
    [TextField5] nvarchar(max) NULL,
    [FieldBook] nvarchar(max) NULL,
    [RecordStatus] nvarchar(max) NULL,
    [PropertyClass] nvarchar(max) NULL,
    [Exempt] nvarchar(max) NULL,
    [ExemptType] nvarchar(max) NULL,
    [TaxDistrict] nvarchar(max) NULL,
    [SidIndicator] nvarchar(max) NULL,
    [FireDistrcit] nvarchar(max) NULL,
    [StreetType] nvarchar(max) NULL,
    [ApartmentNumber] nvarchar(max) NULL,
    [PropertyArea] nvarchar(max) NULL,
    [LastOwnerChangeDate] nvarchar(max) NULL,
    [OwnerDocNumber] nvarchar(max) NULL,
    [EffectiveYear] nvarchar(max) NULL,
    [ValueChangeDate] nvarchar(max) NULL,
    [LandValue] nvarchar(max) NULL,
    [ImprovementValue] nvarchar(max) NULL,
    [TotalValue] nvarchar(max) NULL,
    [StreetSuffix] nvarchar(max) NULL,
    [StreetDirection] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [PlatBook] nvarchar(max) NULL,
    [PlatPage] nvarchar(max) NULL,
    [FolioNumber] nvarchar(max) NULL,
    [FolioType] nvarchar(max) NULL,
    [Lot] nvarchar(max) NULL,
    [Block] nvarchar(max) NULL,
    [Unit] nvarchar(max) NULL,
    [Building] nvarchar(max) NULL,
    [Subdivision] nvarchar(max) NULL,
    [Period] nvarchar(max) NULL,
    [Week] nvarchar(max) NULL,
    [Apt] nvarchar(max) NULL,
    [Tract] nvarchar(max) NULL,
    [Phase] nvarchar(max) NULL,
    [LandLot] nvarchar(max) NULL,
    [District] nvarchar(max) NULL,
    [PropertySection] nvarchar(max) NULL,
    [Condo] nvarchar(max) NULL,
    [SUBID] nvarchar(max) NULL,
    [NENE] bit NULL,
    [NWNE] bit NULL,
    [SENE] bit NULL,
    [SWNE] bit NULL,
    [NENW] bit NULL,
    [NWNW] bit NULL,
    [SENW] bit NULL,
    [SWNW] bit NULL,
    [NESE] bit NULL,
    [NWSE] bit NULL,
    [SESE] bit NULL,
    [SWSE] bit NULL,
    [NESW] bit NULL,
    [NWSW] bit NULL,
    [SESW] bit NULL,
    [SWSW] bit NULL,
    [OwnerName] nvarchar(max) NULL,
    [Jurisdiction] nvarchar(max) NULL,
    [LevyCode] nvarchar(max) NULL,
    [ShortPlatNumber] nvarchar(max) NULL,
    [RightOfWay] nvarchar(max) NULL,
    [Easement] nvarchar(max) NULL,
    [LegalTitle] nvarchar(max) NULL,
    [RegisteredLand] bit NULL,
    [OwnerAddress1] nvarchar(max) NULL,
    [OwnerAddress2] nvarchar(max) NULL,
    [OwnerStreetNumber] nvarchar(max) NULL,
    [OwnerStreetName] nvarchar(max) NULL,
    [OwnerStreetSuffix] nvarchar(max) NULL,
    [OwnerStreetDirection] nvarchar(max) NULL,
    [OwnerCity] nvarchar(max) NULL,
    [OwnerState] nvarchar(max) NULL,
    [OwnerZip] nvarchar(max) NULL,
    [TextField1] nvarchar(max) NULL,
    [TextField2] nvarchar(max) NULL,
    [TextField3] nvarchar(max) NULL,
    [PartialValueIndicator] nvarchar(max) NULL,
    [ValueChangeReason] nvarchar(max) NULL,
    [ValueChangeNumber] nvarchar(max) NULL,
    [AdditionNumber] nvarchar(max) NULL,
    [HomeSteadTY] nvarchar(max) NULL,
    [HomeSteadCD] nvarchar(max) NULL,
    [HomeSteadPCT] nvarchar(max) NULL,
    [HomeSteadValue] nvarchar(max) NULL,
    [Over1AcreInd] nvarchar(max) NULL,
    [OverrideAmount] nvarchar(max) NULL,
    [LotStatus] nvarchar(max) NULL,
    [PropertyType] nvarchar(max) NULL,
    [TextField6] nvarchar(max) NULL,
    [TextField7] nvarchar(max) NULL,
    [TextField8] nvarchar(max) NULL,
    [TextField9] nvarchar(max) NULL,
    [TextField10] nvarchar(max) NULL,
    [TextField11] nvarchar(max) NULL,
    [TextField12] nvarchar(max) NULL,
    [TextField13] nvarchar(max) NULL,
    [TextField14] nvarchar(max) NULL,
    [TextField15] nvarchar(max) NULL,
    [TextField16] nvarchar(max) NULL,
    [TextField17] nvarchar(max) NULL,
    [TextField18] nvarchar(max) NULL,
    [TextField19] nvarchar(max) NULL,
    [TextField20] nvarchar(max) NULL,
    [TextField21] nvarchar(max) NULL,
    [TextField22] nvarchar(max) NULL,
    [TextField23] nvarchar(max) NULL,
    [TextField24] nvarchar(max) NULL,
    [TextField25] nvarchar(max) NULL,
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Legal] nvarchar(max) NULL,
    [CaseNumber] nvarchar(max) NULL,
    [ParcelId] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [DocLegal] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [Section] nvarchar(max) NULL,
    [Township] nvarchar(max) NULL,
    [Range] nvarchar(max) NULL,
    [AddressLine1] nvarchar(max) NULL,
    [AddressLine2] nvarchar(max) NULL,
    [StreetNumber] nvarchar(max) NULL,
    [StreetName] nvarchar(max) NULL,
    CONSTRAINT [PK_DocumentLegalLookup] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[EmailType] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Category] int NULL,
    [Description] nvarchar(max) NULL,
    [Subject] nvarchar(max) NULL,
    [Body] nvarchar(max) NULL,
    [IsHtml] bit NULL,
    [SendInterval] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Code] nvarchar(max) NULL,
    [Header] nvarchar(max) NULL,
    [Footer] nvarchar(max) NULL,
    CONSTRAINT [PK_EmailType] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[CashDrop] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CashierUserId] bigint NULL,
    [CloseoutDate] datetime NULL,
    [CloseoutSequence] int NULL,
    [TotalCash] decimal(18, 2) NULL,
    [Location] nvarchar(max) NULL,
    [AlertTime] datetime NULL,
    [RespondTime] datetime NULL,
    [Cent_1] int NULL,
    [Cent_5] int NULL,
    [Cent_10] int NULL,
    [Cent_25] int NULL,
    [Cent_50] int NULL,
    [Cent_100] int NULL,
    [Dollar_1] int NULL,
    [Dollar_2] int NULL,
    [Dollar_5] int NULL,
    [Dollar_10] int NULL,
    [Dollar_20] int NULL,
    [Dollar_50] int NULL,
    [Dollar_100] int NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CloseOutId] bigint NULL,
    [SupervisorOverrideUserId] bigint NULL,
    [SupervisorOverrideDate] datetime NULL,
    CONSTRAINT [PK_CashDrop] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[BelmeTroDocumentType] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentTypeId] bigint NULL,
    [Code] nvarchar(max) NULL,
    [AgentId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [SinglePagePerDocument] bit NULL,
    CONSTRAINT [PK_BelmeTroDocumentType] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Torren] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CurrentCertificateNumber] bigint NULL,
    [CurrentCertificateDate] datetime NULL,
    [CurrentBookNumber] bigint NULL,
    [CurrentPageNumber] bigint NULL,
    [CurrentTitleNumber] bigint NULL,
    [FromCertificateNumber] bigint NULL,
    [FromCertificateDate] datetime NULL,
    [FromBookNumber] bigint NULL,
    [FromPageNumber] bigint NULL,
    [OrigCertificateNumber] bigint NULL,
    [OrigCertificateDate] datetime NULL,
    [OrigBookNumber] bigint NULL,
    [OrigPageNumber] bigint NULL,
    [Status] nvarchar(max) NULL,
    [DocumentClerkFileNumber] nvarchar(max) NULL,
    [Lots] nvarchar(max) NULL,
    [Block] nvarchar(max) NULL,
    [Subdivision] nvarchar(max) NULL,
    [Section] nvarchar(max) NULL,
    [Township] nvarchar(max) NULL,
    [Range] nvarchar(max) NULL,
    [MapPage] nvarchar(max) NULL,
    [LegalDescription] nvarchar(max) NULL,
    [Remarks] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Torren] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[TorrenMemorial] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [TorrenId] bigint NULL,
    [Sequence] int NULL,
    [ClerkFileNumber] nvarchar(max) NULL,
    [DocTypeCode] nvarchar(max) NULL,
    [InFavorOf] nvarchar(max) NULL,
    [Terms] nvarchar(max) NULL,
    [InstrumentDate] datetime NULL,
    [RegistrationDate] datetime NULL,
    [Satisfied] bit NULL,
    [SatisfiedDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_TorrenMemorial] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[TorrenParty] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [TorrenId] bigint NULL,
    [Sequence] int NULL,
    [FullName] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [County] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    CONSTRAINT [PK_TorrenParty] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Jurisdiction] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [CIP1FundAccountId] bigint NULL,
    [CIP1InterestAccountId] bigint NULL,
    [CIP1PenaltyAccountId] bigint NULL,
    [CIP2FundAccountId] bigint NULL,
    [CIP2InterestAccountId] bigint NULL,
    [CIP2PenaltyAccountId] bigint NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [LocationCode] nvarchar(max) NULL,
    [County] nvarchar(max) NULL,
    CONSTRAINT [PK_Jurisdiction] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[JurisdictionRate] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [JurisdictionID] bigint NULL,
    [StartEffectiveDate] datetime NULL,
    [EndEffectiveDate] datetime NULL,
    [RateValue1] decimal(18, 2) NULL,
    [RateValue2] decimal(18, 2) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_JurisdictionRate] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Rate] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [RateType] nvarchar(max) NULL,
    [RateKey] nvarchar(max) NULL,
    [StartEffectiveDate] datetime NULL,
    [EndEffectiveDate] datetime NULL,
    [RateValue] decimal(18, 2) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_Rate] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ParcelJurisdiction] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [ParcelID] nvarchar(max) NULL,
    [OldJurisdiction] nvarchar(max) NULL,
    [NewJurisdiction] nvarchar(max) NULL,
    [EffectiveDate] datetime NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_ParcelJurisdiction] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[Refund] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyDate] datetime NULL,
    [ModifyByUserId] bigint NULL,
    [ReceiptId] bigint NULL,
    [VoidDate] datetime NULL,
    [VoidByUserId] bigint NULL,
    [RefundReason] nvarchar(max) NULL,
    [CheckName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [PhoneNumber] nvarchar(max) NULL,
    [CheckNumber] bigint NULL,
    [BatchNumber] nvarchar(max) NULL,
    [RefundAmount] decimal(18, 2) NULL,
    [ExportDate] datetime NULL,
    [ExportByUserId] bigint NULL,
    [CombineToRefundId] bigint NULL,
    [CheckPrintDate] datetime NULL,
    [OrderId] bigint NULL,
    [Approved] bit NULL,
    [CheckNameLine2] nvarchar(max) NULL,
    [CheckNameLine3] nvarchar(max) NULL,
    [CheckNameLine4] nvarchar(max) NULL,
    [CheckNameCareOf] nvarchar(max) NULL,
    [Note] nvarchar(max) NULL,
    [CheckType] nvarchar(max) NULL,
    [CheckRequestId] bigint NULL,
    [Denied] bit NULL,
    [ValidDate] datetime NULL,
    [ByPassValidDate] bit NULL,
    [ApprovedDate] datetime NULL,
    [DeniedDate] datetime NULL,
    [DocumentId] bigint NULL,
    [DocumentSequence] int NULL,
    [Cip1Amount] decimal(18, 2) NULL,
    [Cip1GlId] bigint NULL,
    [Cip2Amount] decimal(18, 2) NULL,
    [Cip2GlId] bigint NULL,
    [Cip1InterestAmount] decimal(18, 2) NULL,
    [Cip1InterestGlId] bigint NULL,
    [Cip2InterestAmount] decimal(18, 2) NULL,
    [Cip2InterestGlId] bigint NULL,
    [AccruedInterest] decimal(18, 2) NULL,
    CONSTRAINT [PK_Refund] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[RefundApproval] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyDate] datetime NULL,
    [ModifyByUserId] bigint NULL,
    [RefundId] bigint NULL,
    [Status] nvarchar(max) NULL,
    [Comment] nvarchar(max) NULL,
    [RefundApprovalLevelId] bigint NULL,
    CONSTRAINT [PK_RefundApproval] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[RefundApprovalLevel] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyDate] datetime NULL,
    [ModifyByUserId] bigint NULL,
    [ApprovalRank] int NULL,
    [MaxAmount] decimal(18, 2) NULL,
    [Code] nvarchar(max) NULL,
    [Description] nvarchar(max) NULL,
    [RightName] nvarchar(max) NULL,
    [CheckType] nvarchar(max) NULL,
    CONSTRAINT [PK_RefundApprovalLevel] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[OrderEmailSubscription] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OrderId] bigint NOT NULL,
    [EmailAddress] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyDate] datetime NULL,
    [ModifyByUserId] bigint NULL,
    [CreateDate] datetime NOT NULL,
    CONSTRAINT [PK_OrderEmailSubscription] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[ProjectAccount] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [AccountNumber] nvarchar(max) NULL,
    [AccountName] nvarchar(max) NULL,
    [Project] nvarchar(max) NULL,
    [Organization] nvarchar(max) NULL,
    [Expenditure] nvarchar(max) NULL,
    [Task] nvarchar(max) NULL,
    [Award] nvarchar(max) NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyDate] datetime NULL,
    [ModifyByUserId] bigint NULL,
    CONSTRAINT [PK_ProjectAccount] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[MarriageKioskStateCode] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Code] nvarchar(max) NULL,
    [DescEnglish] nvarchar(max) NULL,
    [DescSpanish] nvarchar(max) NULL,
    [DescChinese] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_MarriageKioskStateCode] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[AlphaPageDirectory] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [LandOrAddition] nvarchar(max) NULL,
    [BookTypeId] bigint NULL,
    [Section] int NULL,
    [Town] int NULL,
    [Range] int NULL,
    [Additions] nvarchar(max) NULL,
    [Book] nvarchar(max) NULL,
    [Page] nvarchar(max) NULL,
    [AdditionName] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [AdditionSourceId] bigint NULL,
    [LandSourceId] bigint NULL,
    [NbIndexType] nvarchar(max) NULL,
    [NbSearchType] nvarchar(max) NULL,
    CONSTRAINT [PK_AlphaPageDirectory] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[BelmeTroParticipant] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [BelmeTroId] bigint NULL,
    [OrderId] bigint NULL,
    [CreateDate] datetime NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [ModifyDate] datetime NULL,
    [ModifyByUserId] bigint NULL,
    [ContactName] nvarchar(max) NULL,
    [CompanyName] nvarchar(max) NULL,
    [ReferenceNumber] nvarchar(max) NULL,
    [ParticipationStatus] nvarchar(max) NULL,
    [ParticipantType] nvarchar(max) NULL,
    [EffectiveDate] datetime NULL,
    [VenderDocumentIds] nvarchar(max) NULL,
    [LastValidatedDate] datetime NULL,
    CONSTRAINT [PK_BelmeTroParticipant] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[RedactionRequest] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Notes] nvarchar(max) NULL,
    [QueueId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [AcceptedDate] datetime NULL,
    [RejectedDate] datetime NULL,
    [DocumentId] bigint NULL,
    CONSTRAINT [PK_RedactionRequest] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[EmailQueue] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [Name] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Subject] nvarchar(max) NULL,
    [Body] nvarchar(max) NULL,
    [IsHtml] bit NULL,
    [Status] tinyint NULL,
    [SentDate] datetime NULL,
    [Error] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [EmailTypeId] bigint NULL,
    [AgentId] bigint NULL,
    [Attachment] varbinary(max) NULL,
    [AttachmentName] nvarchar(max) NULL,
    CONSTRAINT [PK_EmailQueue] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentLegalLookupDetail] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentLegalLookupId] bigint NULL,
    [Sequence] int NULL,
    [County] nvarchar(max) NULL,
    [Section] nvarchar(max) NULL,
    [Township] nvarchar(max) NULL,
    [Range] nvarchar(max) NULL,
    [Subdivision] nvarchar(max) NULL,
    [LegalCode] nvarchar(max) NULL,
    [LegalGroup] nvarchar(max) NULL,
    [Block] nvarchar(max) NULL,
    [FromLot] nvarchar(max) NULL,
    [ToLot] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_DocumentLegalLookupDetail] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[DocumentLegalLookupNote] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [DocumentLegalLookupId] bigint NULL,
    [Sequence] int NULL,
    [NoteType] nvarchar(max) NULL,
    [Notes] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_DocumentLegalLookupNote] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[AgentContact] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [AgentId] bigint NOT NULL,
    [AgentName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [WillCall] nvarchar(max) NULL,
    [AttentionTo] nvarchar(max) NULL,
    [Phone] nvarchar(max) NULL,
    [Fax] nvarchar(max) NULL,
    [Email] nvarchar(max) NULL,
    [Active] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_AgentContact] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[SearchHistory] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [SearchType] nvarchar(max) NULL,
    [UserId] bigint NOT NULL,
    [Parameters] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    CONSTRAINT [PK_SearchHistory] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[CheckRequest] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [OrderId] bigint NULL,
    [Amount] decimal(18, 2) NULL,
    [RequestDate] datetime NULL,
    [ReceiptName] nvarchar(max) NULL,
    [Address1] nvarchar(max) NULL,
    [Address2] nvarchar(max) NULL,
    [City] nvarchar(max) NULL,
    [State] nvarchar(max) NULL,
    [Zip] nvarchar(max) NULL,
    [Status] nvarchar(max) NULL,
    [Note] nvarchar(max) NULL,
    [CashierByUserId] bigint NULL,
    [CashierDate] datetime NULL,
    [VoidByUserId] bigint NULL,
    [VoidDate] datetime NULL,
    [PriorCashierDate] datetime NULL,
    [Location] nvarchar(max) NULL,
    [CheckRequestNumber] bigint NULL,
    [CheckNumber] nvarchar(max) NULL,
    [CheckDate] datetime NULL,
    [EscrowBalanceBefore] decimal(18, 2) NULL,
    [EscrowAmountApplied] decimal(18, 2) NULL,
    [EscrowBalanceAfter] decimal(18, 2) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [CheckNameLine2] nvarchar(max) NULL,
    [CheckNameLine3] nvarchar(max) NULL,
    [CheckNameLine4] nvarchar(max) NULL,
    [CheckNameCareOf] nvarchar(max) NULL,
    CONSTRAINT [PK_CheckRequest] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[AccountingLink] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [VoucherId] nvarchar(max) NULL,
    [CheckId] bigint NULL,
    [CheckAmount] decimal(18, 2) NULL,
    [CheckNumber] nvarchar(max) NULL,
    [CheckIssueDate] datetime NULL,
    [VoidFlag] nvarchar(max) NULL,
    [VoidDate] datetime NULL,
    [VoidReason] nvarchar(max) NULL,
    [Processed] bit NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ProcessError] bit NULL,
    [ProcessErrorText] nvarchar(max) NULL,
    CONSTRAINT [PK_AccountingLink] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[RedactionRequestDocument] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [RedactionRequestId] bigint NOT NULL,
    [DocumentId] bigint NOT NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [FileName] nvarchar(max) NULL,
    CONSTRAINT [PK_RedactionRequestDocument] PRIMARY KEY CLUSTERED ([Id])
);
GO

CREATE TABLE [dbo].[GSCCCALog] (
    [Id] bigint IDENTITY(1,1) NOT NULL,
    [BelmeTroId] bigint NULL,
    [OrderId] bigint NULL,
    [APICallDate] datetime NULL,
    [FilingID] nvarchar(max) NULL,
    [PackageGUID] nvarchar(max) NULL,
    [EndPoint] nvarchar(max) NULL,
    [Parameters] nvarchar(max) NULL,
    [XMLRequest] nvarchar(max) NULL,
    [XMLResponse] nvarchar(max) NULL,
    [CreateByUserId] bigint NOT NULL,
    [CreateDate] datetime NOT NULL,
    [ModifyByUserId] bigint NULL,
    [ModifyDate] datetime NULL,
    [ResponseStatus] nvarchar(max) NULL,
    [ImageShare] nvarchar(max) NULL,
    [ImagePath] nvarchar(max) NULL,
    CONSTRAINT [PK_GSCCCALog] PRIMARY KEY CLUSTERED ([Id])
);
GO

ALTER TABLE [dbo].[Book] ADD CONSTRAINT [FK_Book_Endorsement] FOREIGN KEY ([EndorsementId]) REFERENCES [dbo].[Endorsement] ([Id]);
GO

ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_DocumentType] FOREIGN KEY ([DocumentTypeId]) REFERENCES [dbo].[DocumentType] ([Id]);
GO

ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_Redact] FOREIGN KEY ([RedactId]) REFERENCES [dbo].[Redact] ([Id]);
GO

ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_BackPostBatch] FOREIGN KEY ([BackPostBatchId]) REFERENCES [dbo].[BackPostBatch] ([Id]);
GO

ALTER TABLE [dbo].[Document] ADD CONSTRAINT [FK_Document_TransferFormRedact] FOREIGN KEY ([TransferFormRedactId]) REFERENCES [dbo].[Redact] ([Id]);
GO

ALTER TABLE [dbo].[DocumentFee] ADD CONSTRAINT [FK_DocumentFee_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[DocumentFeeDisbursement] ADD CONSTRAINT [FK_DocumentFeeDisbursement_DocumentFee] FOREIGN KEY ([DocumentFeeId]) REFERENCES [dbo].[DocumentFee] ([Id]);
GO

ALTER TABLE [dbo].[DocumentFeeDisbursement] ADD CONSTRAINT [FK_DocumentFeeDisbursement_GLNumber] FOREIGN KEY ([GLNumberId]) REFERENCES [dbo].[GLNumber] ([Id]);
GO

ALTER TABLE [dbo].[DocumentLegal] ADD CONSTRAINT [FK_DocumentLegal_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[DocumentName] ADD CONSTRAINT [FK_DocumentName_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[DocumentReference] ADD CONSTRAINT [FK_DocumentReference_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[DocumentType] ADD CONSTRAINT [FK_DocumentType_Endorsement] FOREIGN KEY ([EndorsementId]) REFERENCES [dbo].[Endorsement] ([Id]);
GO

ALTER TABLE [dbo].[FeeDisbursement] ADD CONSTRAINT [FK_FeeDisbursement_Fee] FOREIGN KEY ([FeeId]) REFERENCES [dbo].[Fee] ([Id]);
GO

ALTER TABLE [dbo].[OrderMiscellaneou] ADD CONSTRAINT [FK_OrderMiscellaneou_DocumentType] FOREIGN KEY ([DocumentTypeId]) REFERENCES [dbo].[DocumentType] ([Id]);
GO

ALTER TABLE [dbo].[OrderMiscellaneou] ADD CONSTRAINT [FK_OrderMiscellaneou_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[OrderMiscellaneou] ADD CONSTRAINT [FK_OrderMiscellaneou_CreateByUser] FOREIGN KEY ([CreateByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[OrderMiscellaneou] ADD CONSTRAINT [FK_OrderMiscellaneou_ModifyByUser] FOREIGN KEY ([ModifyByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[PaymentType] ADD CONSTRAINT [FK_PaymentType_Endorsement] FOREIGN KEY ([EndorsementId]) REFERENCES [dbo].[Endorsement] ([Id]);
GO

ALTER TABLE [dbo].[QueryParameter] ADD CONSTRAINT [FK_QueryParameter_Query] FOREIGN KEY ([QueryId]) REFERENCES [dbo].[Query] ([Id]);
GO

ALTER TABLE [dbo].[Receipt] ADD CONSTRAINT [FK_Receipt_CashierByUser] FOREIGN KEY ([CashierByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[Receipt] ADD CONSTRAINT [FK_Receipt_VoidByUser] FOREIGN KEY ([VoidByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[ReceiptPayment] ADD CONSTRAINT [FK_ReceiptPayment_PaymentType] FOREIGN KEY ([PaymentTypeId]) REFERENCES [dbo].[PaymentType] ([Id]);
GO

ALTER TABLE [dbo].[ReceiptPayment] ADD CONSTRAINT [FK_ReceiptPayment_Receipt] FOREIGN KEY ([ReceiptId]) REFERENCES [dbo].[Receipt] ([Id]);
GO

ALTER TABLE [dbo].[Suspense] ADD CONSTRAINT [FK_Suspense_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[Suspense] ADD CONSTRAINT [FK_Suspense_CreateByUser] FOREIGN KEY ([CreateByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[Suspense] ADD CONSTRAINT [FK_Suspense_ModifyByUser] FOREIGN KEY ([ModifyByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[Suspense] ADD CONSTRAINT [FK_Suspense_SuspendByUser] FOREIGN KEY ([SuspendByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[Suspense] ADD CONSTRAINT [FK_Suspense_UnsuspendByUser] FOREIGN KEY ([UnsuspendByUserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[Suspense] ADD CONSTRAINT [FK_Suspense_SuspenseCode] FOREIGN KEY ([SuspenseCodeId]) REFERENCES [dbo].[SuspenseCode] ([Id]);
GO

ALTER TABLE [dbo].[UserRole] ADD CONSTRAINT [FK_UserRole_Role] FOREIGN KEY ([RoleId]) REFERENCES [dbo].[Role] ([Id]);
GO

ALTER TABLE [dbo].[RoleRight] ADD CONSTRAINT [FK_RoleRight_Role] FOREIGN KEY ([RoleId]) REFERENCES [dbo].[Role] ([Id]);
GO

ALTER TABLE [dbo].[RoleRight] ADD CONSTRAINT [FK_RoleRight_Right] FOREIGN KEY ([RightId]) REFERENCES [dbo].[Right] ([Id]);
GO

ALTER TABLE [dbo].[DocumentImage] ADD CONSTRAINT [FK_DocumentImage_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[UserPreference] ADD CONSTRAINT [FK_UserPreference_User] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[ReceiptGL] ADD CONSTRAINT [FK_ReceiptGL_Receipt] FOREIGN KEY ([ReceiptId]) REFERENCES [dbo].[Receipt] ([Id]);
GO

ALTER TABLE [dbo].[ReceiptPaymentImage] ADD CONSTRAINT [FK_ReceiptPaymentImage_ReceiptPayment] FOREIGN KEY ([ReceiptPaymentId]) REFERENCES [dbo].[ReceiptPayment] ([Id]);
GO

ALTER TABLE [dbo].[WorkStationPrinter] ADD CONSTRAINT [FK_WorkStationPrinter_WorkStation] FOREIGN KEY ([WorkStationId]) REFERENCES [dbo].[WorkStation] ([Id]);
GO

ALTER TABLE [dbo].[Queue] ADD CONSTRAINT [FK_Queue_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[Queue] ADD CONSTRAINT [FK_Queue_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[BelmeTro] ADD CONSTRAINT [FK_BelmeTro_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[Schedule] ADD CONSTRAINT [FK_Schedule_DocumentGroup] FOREIGN KEY ([DocumentGroupId]) REFERENCES [dbo].[DocumentGroup] ([Id]);
GO

ALTER TABLE [dbo].[ScheduleHistory] ADD CONSTRAINT [FK_ScheduleHistory_Schedule] FOREIGN KEY ([ScheduleId]) REFERENCES [dbo].[Schedule] ([Id]);
GO

ALTER TABLE [dbo].[TaxDistrictMillage] ADD CONSTRAINT [FK_TaxDistrictMillage_TaxDistrict] FOREIGN KEY ([TaxDistrictId]) REFERENCES [dbo].[TaxDistrict] ([Id]);
GO

ALTER TABLE [dbo].[PrintHistory] ADD CONSTRAINT [FK_PrintHistory_User] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[BelmeTroDocumentType] ADD CONSTRAINT [FK_BelmeTroDocumentType_DocumentType] FOREIGN KEY ([DocumentTypeId]) REFERENCES [dbo].[DocumentType] ([Id]);
GO

ALTER TABLE [dbo].[BelmeTroDocumentType] ADD CONSTRAINT [FK_BelmeTroDocumentType_Agent] FOREIGN KEY ([AgentId]) REFERENCES [dbo].[Agent] ([Id]);
GO

ALTER TABLE [dbo].[TorrenMemorial] ADD CONSTRAINT [FK_TorrenMemorial_Torren] FOREIGN KEY ([TorrenId]) REFERENCES [dbo].[Torren] ([Id]);
GO

ALTER TABLE [dbo].[TorrenParty] ADD CONSTRAINT [FK_TorrenParty_Torren] FOREIGN KEY ([TorrenId]) REFERENCES [dbo].[Torren] ([Id]);
GO

ALTER TABLE [dbo].[Refund] ADD CONSTRAINT [FK_Refund_Receipt] FOREIGN KEY ([ReceiptId]) REFERENCES [dbo].[Receipt] ([Id]);
GO

ALTER TABLE [dbo].[Refund] ADD CONSTRAINT [FK_Refund_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[RefundApproval] ADD CONSTRAINT [FK_RefundApproval_Refund] FOREIGN KEY ([RefundId]) REFERENCES [dbo].[Refund] ([Id]);
GO

ALTER TABLE [dbo].[RefundApproval] ADD CONSTRAINT [FK_RefundApproval_RefundApprovalLevel] FOREIGN KEY ([RefundApprovalLevelId]) REFERENCES [dbo].[RefundApprovalLevel] ([Id]);
GO

ALTER TABLE [dbo].[BelmeTroParticipant] ADD CONSTRAINT [FK_BelmeTroParticipant_BelmeTro] FOREIGN KEY ([BelmeTroId]) REFERENCES [dbo].[BelmeTro] ([Id]);
GO

ALTER TABLE [dbo].[BelmeTroParticipant] ADD CONSTRAINT [FK_BelmeTroParticipant_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[RedactionRequest] ADD CONSTRAINT [FK_RedactionRequest_Queue] FOREIGN KEY ([QueueId]) REFERENCES [dbo].[Queue] ([Id]);
GO

ALTER TABLE [dbo].[EmailQueue] ADD CONSTRAINT [FK_EmailQueue_EmailType] FOREIGN KEY ([EmailTypeId]) REFERENCES [dbo].[EmailType] ([Id]);
GO

ALTER TABLE [dbo].[EmailQueue] ADD CONSTRAINT [FK_EmailQueue_Agent] FOREIGN KEY ([AgentId]) REFERENCES [dbo].[Agent] ([Id]);
GO

ALTER TABLE [dbo].[DocumentLegalLookupDetail] ADD CONSTRAINT [FK_DocumentLegalLookupDetail_DocumentLegalLookup] FOREIGN KEY ([DocumentLegalLookupId]) REFERENCES [dbo].[DocumentLegalLookup] ([Id]);
GO

ALTER TABLE [dbo].[DocumentLegalLookupNote] ADD CONSTRAINT [FK_DocumentLegalLookupNote_DocumentLegalLookup] FOREIGN KEY ([DocumentLegalLookupId]) REFERENCES [dbo].[DocumentLegalLookup] ([Id]);
GO

ALTER TABLE [dbo].[AgentContact] ADD CONSTRAINT [FK_AgentContact_Agent] FOREIGN KEY ([AgentId]) REFERENCES [dbo].[Agent] ([Id]);
GO

ALTER TABLE [dbo].[SearchHistory] ADD CONSTRAINT [FK_SearchHistory_User] FOREIGN KEY ([UserId]) REFERENCES [dbo].[User] ([Id]);
GO

ALTER TABLE [dbo].[CheckRequest] ADD CONSTRAINT [FK_CheckRequest_Order] FOREIGN KEY ([OrderId]) REFERENCES [dbo].[Order] ([Id]);
GO

ALTER TABLE [dbo].[RedactionRequestDocument] ADD CONSTRAINT [FK_RedactionRequestDocument_Document] FOREIGN KEY ([DocumentId]) REFERENCES [dbo].[Document] ([Id]);
GO

ALTER TABLE [dbo].[RedactionRequestDocument] ADD CONSTRAINT [FK_RedactionRequestDocument_RedactionRequest] FOREIGN KEY ([RedactionRequestId]) REFERENCES [dbo].[RedactionRequest] ([Id]);
GO

-- Documents due for redaction: StartDate..EndDate, RedactStatus, Milestone; Delay days back from Today; ToSkip rows skipped.
CREATE PROCEDURE [dbo].[GetRedactDocument] @StartDate datetime, @Today datetime, @ToSkip bigint, @Delay int, @RedactStatus int, @Milestone int, @EndDate datetime, @Transferform bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT d.* FROM [dbo].[Document] d
    WHERE d.RecordDate >= @StartDate AND (@EndDate IS NULL OR d.RecordDate <= @EndDate)
      AND d.RecordDate <= DATEADD(day, @Delay, @Today)
      AND ISNULL(d.RedactStatus, 0) = @RedactStatus
    ORDER BY d.Id
    OFFSET @ToSkip ROWS FETCH NEXT 1 ROWS ONLY;
END
GO

CREATE PROCEDURE [dbo].[Redact_GetDocument] @StartDate datetime, @Today datetime, @ToSkip bigint, @Delay int, @RedactStatus int, @Milestone int, @EndDate datetime, @Transferform bit
AS
BEGIN
    SET NOCOUNT ON;
    SELECT CAST(d.Id AS nvarchar(20)) FROM [dbo].[Document] d
    WHERE d.RecordDate >= @StartDate AND (@EndDate IS NULL OR d.RecordDate <= @EndDate)
      AND d.RecordDate <= DATEADD(day, @Delay, @Today)
      AND ISNULL(d.RedactStatus, 0) = @RedactStatus
    ORDER BY d.Id
    OFFSET @ToSkip ROWS FETCH NEXT 1 ROWS ONLY;
END
GO

-- The digits of an alphanumeric value, in their order ('12A' and 'A1-2' give '12'; '' when it has none);
-- the search and order SQL converts them to int.
CREATE FUNCTION [dbo].[fnGetIntFromAlphaNumeric] (@Value nvarchar(max))
RETURNS nvarchar(4000)
AS
BEGIN
    DECLARE @Digits nvarchar(4000) = N'';
    DECLARE @i int = 1;
    WHILE @i <= LEN(@Value)
    BEGIN
        IF SUBSTRING(@Value, @i, 1) LIKE N'[0-9]'
            SET @Digits = @Digits + SUBSTRING(@Value, @i, 1);
        SET @i = @i + 1;
    END
    RETURN @Digits;
END
GO

-- The clerk file number's sort keys the search SQL reads (not in the EF model): the number padded to 20
-- places, its digits padded to 20 places, and its other characters.
ALTER TABLE [dbo].[Document] ADD
    [ClerkFileNumberSort] AS RIGHT(REPLICATE('0', 20) + [ClerkFileNumber], 20),
    [ClerkFileNumberSortNumeric] AS RIGHT(REPLICATE('0', 20) + [dbo].[fnGetIntFromAlphaNumeric]([ClerkFileNumber]), 20),
    [ClerkFileNumberSortNonNumeric] AS REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE(REPLACE([ClerkFileNumber],
        '0', ''), '1', ''), '2', ''), '3', ''), '4', ''), '5', ''), '6', ''), '7', ''), '8', ''), '9', '');
GO

-- The parcel tax districts the order SQL reads by ParcelID (OrderRepository.GetParcelTaxDistricts; not in the EF model).
CREATE TABLE [dbo].[ParcelTaxDistrictLookup] (
    [ParcelID] nvarchar(max) NULL,
    [TaxDistrict] nvarchar(max) NULL
);
GO
