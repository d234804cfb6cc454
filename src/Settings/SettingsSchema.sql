-- The settings database: created from this file, beside the program, when it is absent.
-- Column types as Jet reads them: INTEGER a number, DATETIME a date, YESNO a yes/no, TEXT text.

CREATE TABLE DCServers (
    DomainController TEXT,
    CxNServerName TEXT,
    WindowsLoginName TEXT,
    Login TEXT,
    PWHash TEXT,
    LastConnectTime DATETIME
);

CREATE TABLE ConnectionServers (
    ServerName TEXT,
    Login TEXT,
    PWHash TEXT,
    LastConnectTime DATETIME
);

CREATE TABLE ScheduleSetNameList (
    ScheduleSetID INTEGER PRIMARY KEY AUTOINCREMENT,
    ScheduleSetName TEXT,
    ConnectionServerName TEXT
);

CREATE TABLE ListAssignments (
    ServerName TEXT,
    ConnectionDLObjectID TEXT,
    ConnectionDLAlias TEXT,
    ConnectionDLDisplayName TEXT,
    ADListDisplayName TEXT,
    ADListDN TEXT,
    DomainController TEXT,
    LastSyncTime DATETIME,
    SyncMode INTEGER,
    MemberType INTEGER,
    ScheduleSetID INTEGER
);

CREATE TABLE UserSearchRules (
    ConnectionServerName TEXT,
    ConnectionListObjectID TEXT,
    RuleSet TEXT,
    RuleSetID INTEGER
);

CREATE TABLE EmailNotification (
    SMTPServer TEXT,
    SMTPLogin TEXT,
    SMTPPassword TEXT,
    SMTPPort INTEGER,
    Subject TEXT,
    FromAddress TEXT,
    ToAddress TEXT,
    EmailNotificationEnabled YESNO,
    UseSsl YESNO
);
