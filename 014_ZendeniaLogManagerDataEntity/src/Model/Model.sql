-- The LogManager database on SQL Server, as Model.ssdl describes it. Ids are handed out by the storage managers.
CREATE TABLE [dbo].[LogScope] (
	[LogScopeId] bigint NOT NULL CONSTRAINT [PK_LogScope] PRIMARY KEY,
	[Name] nvarchar(500) NULL
);
CREATE TABLE [dbo].[LogScopeItem] (
	[LogScopeItemId] bigint NOT NULL CONSTRAINT [PK_LogScopeItem] PRIMARY KEY,
	[LogScopeId] bigint NOT NULL CONSTRAINT [FK_LogScopeItem_LogScope] REFERENCES [dbo].[LogScope] ([LogScopeId]) ON DELETE CASCADE,
	[CreatedTime] datetime2(7) NOT NULL,
	[EventTypeId] int NOT NULL,
	[Title] nvarchar(max) NULL,
	[Message] nvarchar(max) NULL,
	[UserId] nvarchar(max) NULL
);
CREATE TABLE [dbo].[LogScopeItemCategory] (
	[Category] nvarchar(200) NOT NULL,
	[LogScopeItemId] bigint NOT NULL CONSTRAINT [FK_LogScopeItemCategory_LogScopeItem] REFERENCES [dbo].[LogScopeItem] ([LogScopeItemId]) ON DELETE CASCADE,
	CONSTRAINT [PK_LogScopeItemCategory] PRIMARY KEY ([Category], [LogScopeItemId])
);
