-- Tables of EvroRen.Model: one a class, a column a property, the key numbered by SQLite.
CREATE TABLE AdminEntity (AdminId INTEGER PRIMARY KEY, AdminName TEXT, AdminPwd TEXT, AdminLoginIp TEXT, AdminLoginDate DATETIME);
CREATE TABLE AlbumEntity (A_Id INTEGER PRIMARY KEY, A_Name TEXT, A_SingerId INTEGER, A_SingerName TEXT, A_ClassId INTEGER, A_ClassName TEXT,
	A_Date DATETIME, A_Company TEXT, A_Language TEXT, A_Intro TEXT, A_Pic TEXT, A_Top BIT, A_Hits INTEGER);
CREATE TABLE LinkEntity (L_Id INTEGER PRIMARY KEY, L_Name TEXT, L_Url TEXT, L_Infor TEXT, L_Logo TEXT, L_Date DATETIME, L_InIndex BIT,
	L_Passed BIT, L_OrderId INTEGER);
CREATE TABLE MessageEntity (M_Id INTEGER PRIMARY KEY, M_Title TEXT, M_Content TEXT, M_Sender TEXT, M_Reciver TEXT, M_ReciverId INTEGER,
	M_Date DATETIME, M_SenderId INTEGER);
CREATE TABLE MusicClassEntity (ClassId INTEGER PRIMARY KEY, ClassName TEXT, Class_OrderId INTEGER);
CREATE TABLE MusicEntity (M_Id INTEGER PRIMARY KEY, M_Name TEXT, M_SingerId INTEGER, M_SingerName TEXT, M_ClassId INTEGER, M_ClassName TEXT,
	M_AlbumId INTEGER, M_AlbumName TEXT, M_Word TEXT, M_Top BIT, M_Hits INTEGER, M_Url1 TEXT, M_Url2 TEXT);
CREATE TABLE NoticeEntity (N_Id INTEGER PRIMARY KEY, N_Title TEXT, N_Content TEXT, N_UserName TEXT, N_UserId INTEGER, N_AddDate DATETIME,
	N_EndDate DATETIME);
CREATE TABLE SingerEntity (S_Id INTEGER PRIMARY KEY, S_Name TEXT, S_ClassName TEXT, S_ClassId INTEGER, S_Letter TEXT, S_Intro TEXT,
	S_Photo TEXT, S_Top BIT, S_Hits INTEGER);
CREATE TABLE SiteEntity (SiteId INTEGER PRIMARY KEY, SiteName TEXT, SiteIntro TEXT, SiteKey TEXT, SiteTop TEXT, SiteRoot TEXT,
	SiteLevel TEXT, SiteAddMoney TEXT, SiteMusicNum INTEGER, SiteAlbumNum INTEGER, SiteSingerNum INTEGER, SiteUserNum INTEGER,
	SiteListNum INTEGER, SiteAlbumPicWidth INTEGER, SiteUploadPath TEXT, SiteMarkPicPath TEXT, SiteMarkAlign TEXT, SiteLinkWidth INTEGER,
	SiteLinkHeight INTEGER);
CREATE TABLE StyleEntity (S_Id INTEGER PRIMARY KEY, S_Name TEXT, S_Path TEXT, S_Using BIT);
CREATE TABLE TemplateEntity (T_Id INTEGER PRIMARY KEY, T_Name TEXT, T_Path TEXT, T_Class TEXT, T_Pic TEXT, T_Using BIT);
CREATE TABLE UserEntity (U_Id INTEGER PRIMARY KEY, U_Name TEXT, U_Pwd TEXT, U_Email TEXT, U_Sex BIT, U_QQ TEXT, U_Photo TEXT, U_Infor TEXT,
	U_RegDate DATETIME, U_LoginIp TEXT, U_LoginDate DATETIME, U_LoginTimes INTEGER, U_Level TEXT, U_Money INTEGER, U_Music TEXT,
	U_Singer TEXT, U_Album TEXT);
CREATE TABLE VoteEntity (V_Id INTEGER PRIMARY KEY, V_Title TEXT, V_Items TEXT, V_VoteData TEXT, V_Multiple BIT);

-- The site record: SiteLevel is name$points, lowest first; SiteAddMoney is registerPoints|loginPoints.
INSERT INTO SiteEntity VALUES (1, 'EvroRen', '', '', 'EvroRen', '/', '新手$1|歌迷$50|乐迷$200|音乐达人$1000', '10|2',
	0, 0, 0, 0, 20, 120, 'UpLoad/', '', 'right', 88, 31);
