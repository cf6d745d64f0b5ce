-- Schema of the tables the jobs touch, taken from the entity mappings of 004 and the SQL of 001.
-- Plain T-SQL; the SQL Server stand-in (stubs/sqlserver) loads it on start.

CREATE SCHEMA [Actions]
GO
CREATE SCHEMA [Audit]
GO

CREATE TABLE [Actions].[BackgroundTasks] (
    [BackgroundTaskID] uniqueidentifier NOT NULL,
    [Timestamp] datetime NOT NULL DEFAULT (GETDATE()),
    [Username] nvarchar(64) NOT NULL,
    [Scheduled] datetime,
    [ObjectID] uniqueidentifier NOT NULL,
    [ObjectType] nvarchar(32) NOT NULL,
    [Acknowledged] bit NOT NULL,
    [Action] nvarchar(64) NOT NULL,
    [Parameters] xml,
    [TaskData] xml,
    [AttemptCount] smallint NOT NULL,
    [Status] nvarchar(max),
    [Completed] datetime,
    PRIMARY KEY ([BackgroundTaskID])
)
GO
CREATE TABLE [dbo].[Jobs] (
    [JobID] UniqueIdentifier NOT NULL,
    [CustomerUID] UniqueIdentifier,
    [OwnerUID] UniqueIdentifier,
    [ResellerUID] UniqueIdentifier,
    [CreationDate] Date NOT NULL DEFAULT (GETDATE()),
    [Description] NVarChar(64),
    [ID] nvarchar(64) NOT NULL,
    [Price] Money,
    PRIMARY KEY ([JobID])
)
GO
CREATE TABLE [dbo].[JobItems] (
    [JobItemID] UniqueIdentifier NOT NULL,
    [JobUID] UniqueIdentifier NOT NULL,
    [State] NVarChar(50),
    [CreationDate] DateTime,
    PRIMARY KEY ([JobItemID])
)
GO
CREATE TABLE [dbo].[JobSlabs] (
    [JobSlabID] UniqueIdentifier NOT NULL,
    [JobItemUID] UniqueIdentifier NOT NULL,
    [SlabUID] UniqueIdentifier NOT NULL,
    [Location] NVarChar(128),
    [Color] NVarChar(10),
    [Utilized] float,
    [Reserved] float,
    [Waste] float,
    PRIMARY KEY ([JobSlabID])
)
GO
CREATE TABLE [dbo].[JobSlabContours] (
    [JobSlabContourID] UniqueIdentifier NOT NULL,
    [JobSlabUID] UniqueIdentifier NOT NULL,
    [Template] nvarchar(512),
    [ContourID] nvarchar(64),
    [Length] Float,
    [Width] Float,
    [Area] Float,
    PRIMARY KEY ([JobSlabContourID])
)
GO
CREATE TABLE [dbo].[JobItemContours] (
    [JobItemContourID] uniqueidentifier NOT NULL,
    [JobItemUID] uniqueidentifier NOT NULL,
    [SlabUID] uniqueidentifier,
    [ContourType] nvarchar(32),
    [Data] varbinary(max),
    PRIMARY KEY ([JobItemContourID])
)
GO
CREATE TABLE [dbo].[Slabs] (
    [SlabID] UniqueIdentifier NOT NULL,
    [ParentSlabUID] UniqueIdentifier,
    [Template] Int NOT NULL,
    [Area] float,
    [Type] nvarchar(32),
    [InventoryID] nvarchar(32),
    [InJob] bit,
    [LocationMarks] xml,
    [UsableB] float,
    [UsableC] float,
    [UsableD] float,
    [UsableRotation] float,
    [UsableArea] float,
    [SourceID] nvarchar(32),
    [Status] nvarchar(32),
    [HoldUntil] date,
    [Consignment] bit,
    [UsableX] float,
    [UsableY] float,
    [UsableA] float,
    [PartialResolutionPixelScale] float,
    [Brand] int,
    [AuthenticDigitalSlab] bigint,
    [Version] nvarchar(8),
    [CreationDate] datetime,
    [Origin] nvarchar(32),
    [Material] nvarchar(32),
    [Thickness$Nominal] nvarchar(32),
    [Thickness$Actual] float,
    [CalibrationUID] uniqueidentifier,
    [PixelScale] float,
    [Length$Actual] float,
    [Width$Actual] float,
    [Length$Nominal] nvarchar(32),
    [Width$Nominal] nvarchar(32),
    [Lot] nvarchar(32),
    [Name] nvarchar(64),
    PRIMARY KEY ([SlabID])
)
GO
CREATE TABLE [dbo].[States] (
    [State] NVarChar(50) NOT NULL,
    [Target] NVarChar(50) NOT NULL,
    [Ordinal] Int NOT NULL,
    PRIMARY KEY ([State], [Target])
)
GO
CREATE TABLE [Audit].[JobItem] (
    [Timestamp] datetime NOT NULL DEFAULT (GETDATE()),
    [Activity] nvarchar(256) NOT NULL,
    [Username] nvarchar(64) NOT NULL,
    [Before] nvarchar(64),
    [After] nvarchar(64),
    [JobItemTransactionID] uniqueidentifier NOT NULL DEFAULT (NEWID()),
    [JobItemUID] uniqueidentifier NOT NULL,
    PRIMARY KEY ([JobItemTransactionID])
)
GO

CREATE TABLE [dbo].[DatabaseInformation] (
    -- Holds the database's settings as extended properties (SlabsmithDBDataContext); no rows.
    [ID] int NOT NULL,
    PRIMARY KEY ([ID])
)
GO
CREATE TABLE [dbo].[JobLayout] (
    -- Holds the default layout state as an extended property; no rows.
    [ID] int NOT NULL,
    PRIMARY KEY ([ID])
)
GO

-- The foreign keys of the mappings between these tables, with their delete rules. SQL Server
-- refuses two cascade paths into one table, so the keys from Slabs into JobSlabs and
-- JobItemContours, which meet the cascades from JobItems there, take no action.
ALTER TABLE [dbo].[JobItems] ADD CONSTRAINT [FK_JobItems_Jobs] FOREIGN KEY ([JobUID]) REFERENCES [dbo].[Jobs] ([JobID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[JobSlabs] ADD CONSTRAINT [FK_JobSlabs_JobItems] FOREIGN KEY ([JobItemUID]) REFERENCES [dbo].[JobItems] ([JobItemID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[JobSlabs] ADD CONSTRAINT [FK_JobSlabs_Slabs] FOREIGN KEY ([SlabUID]) REFERENCES [dbo].[Slabs] ([SlabID])
GO
ALTER TABLE [dbo].[JobSlabContours] ADD CONSTRAINT [FK_JobSlabContours_JobSlabs] FOREIGN KEY ([JobSlabUID]) REFERENCES [dbo].[JobSlabs] ([JobSlabID])
GO
ALTER TABLE [dbo].[JobItemContours] ADD CONSTRAINT [FK_JobItemContours_JobItems] FOREIGN KEY ([JobItemUID]) REFERENCES [dbo].[JobItems] ([JobItemID]) ON DELETE CASCADE
GO
ALTER TABLE [dbo].[JobItemContours] ADD CONSTRAINT [FK_JobItemContours_Slabs] FOREIGN KEY ([SlabUID]) REFERENCES [dbo].[Slabs] ([SlabID])
GO
ALTER TABLE [dbo].[Slabs] ADD CONSTRAINT [FK_Slabs_Slabs] FOREIGN KEY ([ParentSlabUID]) REFERENCES [dbo].[Slabs] ([SlabID])
GO
ALTER TABLE [Audit].[JobItem] ADD CONSTRAINT [FK_JobItem_JobItems] FOREIGN KEY ([JobItemUID]) REFERENCES [dbo].[JobItems] ([JobItemID]) ON DELETE CASCADE
GO

-- A property of the database itself (no object levels), as one row: Value.
CREATE PROCEDURE [dbo].[GetExtendedProperty] @property NVARCHAR(50)
AS SELECT value AS Value FROM fn_listextendedproperty(@property, default, default, default, default, default, default)
GO
