-- RenlaBex schema (SQL Server T-SQL). Creates only what is missing, so it can run at every start.

IF OBJECT_ID('User_Master') IS NULL
CREATE TABLE User_Master (
    User_Id int IDENTITY(1,1) PRIMARY KEY,
    User_Name nvarchar(50) NOT NULL,
    Password varbinary(8000) NULL,
    Can_Import_Data bit NULL,
    Can_Truncate_Data bit NULL,
    Can_View_User_Log bit NULL,
    Can_View_User_Master bit NULL,
    time_stamp timestamp
)

IF OBJECT_ID('User_Log') IS NULL
CREATE TABLE User_Log (
    Log_Date datetime NULL,
    User_Id int NULL,
    Log_Desc nvarchar(4000) NULL
)

-- The import table: its name is what Settings' Table Name holds.
IF OBJECT_ID('Main_File') IS NULL
CREATE TABLE Main_File (
    Service_Area_Code int NULL,
    Phone_Numbers nvarchar(50) NULL,
    Preferences nvarchar(50) NULL,
    Opstype nvarchar(50) NULL,
    Phone_Type int NULL,
    Up_Date datetime NULL
)

-- The built-in administrator (password ADMIN).
IF (SELECT Count(1) FROM User_Master WHERE User_Name = 'ADMIN') = 0
INSERT INTO User_Master (User_Name, Password, Can_Import_Data, Can_Truncate_Data, Can_View_User_Log, Can_View_User_Master)
Values ('ADMIN', EncryptByPassPhrase('PASSPHRASE_PLACEHOLDER', 'ADMIN'), 'True', 'True', 'True', 'True')
