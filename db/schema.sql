-- The site's tables (MariaDB) and their seed rows: the menu tree, the super user admin/admin,
-- one department, one role and the 货物单位 dictionary values.
SET NAMES utf8mb4;

CREATE TABLE sys_Users (
  ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserID varchar(50) NOT NULL UNIQUE,
  RealName varchar(50) NOT NULL DEFAULT '',
  Password varchar(50) NOT NULL DEFAULT '',
  DepID int NOT NULL DEFAULT 0,
  RoleID int NOT NULL DEFAULT 0,
  IsLocked tinyint(1) NOT NULL DEFAULT 0,
  IsSuper int NOT NULL DEFAULT 0,
  LastLoginTime datetime NULL,
  LoginTimes int NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_Log (
  LogID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  UserID varchar(50) NOT NULL DEFAULT '',
  Description varchar(1000) NOT NULL DEFAULT '',
  IP varchar(50) NOT NULL DEFAULT '',
  LonginTime datetime NOT NULL,
  Page varchar(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_Department (
  DepID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DepName varchar(50) NOT NULL,
  ParentID int NOT NULL DEFAULT 0
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_Roles (
  RoleID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  RoleName varchar(50) NOT NULL,
  Description varchar(200) NOT NULL DEFAULT '',
  CreatedTime datetime NOT NULL,
  UpdateTime datetime NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_Functions (
  FunctionID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ParentID int NOT NULL DEFAULT 0,
  FunctionCode varchar(50) NOT NULL UNIQUE,
  FunctionName varchar(80) NOT NULL,
  Url varchar(200) NOT NULL DEFAULT '',
  Description varchar(200) NOT NULL DEFAULT '',
  IsShow tinyint(1) NOT NULL DEFAULT 1,
  IsSystem tinyint(1) NOT NULL DEFAULT 0,
  OrderID int NOT NULL DEFAULT 1,
  depth int NOT NULL DEFAULT 0,
  lineage varchar(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_DropDownFiled (
  DropFiled_ID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  DropFiled_Name varchar(50) NOT NULL,
  DropFiled_Value varchar(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_RolePrivilege (
  RoleID int NOT NULL,
  FunctionCode varchar(50) NOT NULL,
  `Range` int NOT NULL DEFAULT 0,
  PRIMARY KEY (RoleID, FunctionCode)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE sys_UserPrivilege (
  UserID varchar(50) NOT NULL,
  FunctionCode varchar(50) NOT NULL,
  `Range` int NOT NULL DEFAULT 0,
  PRIMARY KEY (UserID, FunctionCode)
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE Goods (
  GoodsID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GoodsName varchar(100) NOT NULL UNIQUE,
  GoodsSpell varchar(100) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE Provider (
  ProvideID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  ProvideUnit varchar(100) NOT NULL,
  ProvideName varchar(50) NOT NULL
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE GoodsIn (
  InID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GoodsID int NOT NULL,
  GoodsUnit varchar(20) NOT NULL DEFAULT '',
  Number decimal(18,2) NOT NULL DEFAULT 0,
  InPrice decimal(18,2) NOT NULL DEFAULT 0,
  AddTime datetime NOT NULL,
  CaiGouID int NOT NULL DEFAULT 0,
  PersonID int NOT NULL DEFAULT 0,
  SupplyName varchar(100) NOT NULL DEFAULT '',
  ContactMan varchar(50) NOT NULL DEFAULT '',
  Remarks varchar(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

CREATE TABLE GoodsOut (
  OutID int NOT NULL AUTO_INCREMENT PRIMARY KEY,
  GoodsID int NOT NULL,
  GoodsUnit varchar(20) NOT NULL DEFAULT '',
  Number decimal(18,2) NOT NULL DEFAULT 0,
  OutPrice decimal(18,2) NOT NULL DEFAULT 0,
  AddTime datetime NOT NULL,
  DepartmentID int NOT NULL DEFAULT 0,
  LingYongID int NOT NULL DEFAULT 0,
  PersonID int NOT NULL DEFAULT 0,
  Remarks varchar(500) NOT NULL DEFAULT ''
) DEFAULT CHARSET=utf8mb4;

-- The lists of goods in and out with the names they show.
CREATE VIEW v_GoodsIn AS
  SELECT i.*, g.GoodsName, g.GoodsSpell, c.RealName AS CaiGouName, p.RealName AS PersonName, i.Number * i.InPrice AS Money
  FROM GoodsIn i LEFT JOIN Goods g ON g.GoodsID = i.GoodsID
  LEFT JOIN sys_Users c ON c.ID = i.CaiGouID LEFT JOIN sys_Users p ON p.ID = i.PersonID;

CREATE VIEW v_GoodsOut AS
  SELECT o.*, g.GoodsName, g.GoodsSpell, d.DepName, l.RealName AS LingYongName, p.RealName AS PersonName, o.Number * o.OutPrice AS Money
  FROM GoodsOut o LEFT JOIN Goods g ON g.GoodsID = o.GoodsID LEFT JOIN sys_Department d ON d.DepID = o.DepartmentID
  LEFT JOIN sys_Users l ON l.ID = o.LingYongID LEFT JOIN sys_Users p ON p.ID = o.PersonID;

-- Stock per goods: all in, all out, what is left and its value (column 6).
CREATE VIEW v_Stock AS
  SELECT g.GoodsID, g.GoodsName, g.GoodsSpell, IFNULL(i.n, 0) AS RuKuShu, IFNULL(o.n, 0) AS ChuKuShu,
    IFNULL(i.n, 0) - IFNULL(o.n, 0) AS KuCunShu, IFNULL(i.m, 0) - IFNULL(o.m, 0) AS ShengYuMoney
  FROM Goods g
  LEFT JOIN (SELECT GoodsID, SUM(Number) AS n, SUM(Number * InPrice) AS m FROM GoodsIn GROUP BY GoodsID) i ON i.GoodsID = g.GoodsID
  LEFT JOIN (SELECT GoodsID, SUM(Number) AS n, SUM(Number * OutPrice) AS m FROM GoodsOut GROUP BY GoodsID) o ON o.GoodsID = g.GoodsID;

INSERT INTO sys_Department (DepID, DepName, ParentID) VALUES (1, '食堂', 0);
INSERT INTO sys_Roles (RoleID, RoleName, Description, CreatedTime, UpdateTime) VALUES (1, '管理员', '', NOW(), NOW());
-- admin's password is admin, kept as UsersBus.HashPassword keeps it (salt:hash).
INSERT INTO sys_Users (UserID, RealName, Password, DepID, RoleID, IsLocked, IsSuper, LastLoginTime, LoginTimes)
  VALUES ('admin', '管理员', 'dcHEezaWaUY=:fEKCBU2Bt6CKR4u48mjyu36GeFk=', 1, 1, 0, 1, NOW(), 0);
INSERT INTO sys_DropDownFiled (DropFiled_Name, DropFiled_Value) VALUES
('货物单位', '斤'), ('货物单位', '公斤'), ('货物单位', '箱'), ('货物单位', '袋'), ('货物单位', '瓶'), ('货物单位', '个');

-- The menu: six top entries, their pages (Url relative to Web/) and the functions the pages check.
INSERT INTO sys_Functions (FunctionID, ParentID, FunctionCode, FunctionName, Url, Description, IsShow, IsSystem, OrderID, depth, lineage) VALUES
(1,0,'S001','系统管理','','',1,0,6,0,'S001'),
(2,0,'S002','个人面板','','',1,0,5,0,'S002'),
(3,0,'S003','统计查询','','',1,0,4,0,'S003'),
(4,0,'S004','进销存管理','','',1,0,3,0,'S004'),
(5,0,'S005','基础资料','','',1,0,2,0,'S005'),
(6,0,'S006','系统维护','','',1,0,1,0,'S006'),
(7,1,'S001M001','用户管理','Module/SystemApp/UserManage/Default.aspx','',1,0,5,1,'S001.S001M001'),
(8,7,'S001M001F001','添加用户','','',1,1,6,2,'S001.S001M001.S001M001F001'),
(9,7,'S001M001F002','修改用户','','',1,1,5,2,'S001.S001M001.S001M001F002'),
(10,7,'S001M001F003','删除用户','','',1,1,4,2,'S001.S001M001.S001M001F003'),
(11,7,'S001M001F004','查看用户','','',1,1,3,2,'S001.S001M001.S001M001F004'),
(12,7,'S001M001F005','锁定用户','','',1,1,2,2,'S001.S001M001.S001M001F005'),
(13,7,'S001M001F006','设置用户权限','','',1,1,1,2,'S001.S001M001.S001M001F006'),
(14,1,'S001M002','模块管理','Module/SystemApp/ModuleManage/Default.aspx','',1,0,4,1,'S001.S001M002'),
(15,14,'S001M002F001','添加','','',1,1,3,2,'S001.S001M002.S001M002F001'),
(16,14,'S001M002F002','修改','','',1,1,2,2,'S001.S001M002.S001M002F002'),
(17,14,'S001M002F003','删除','','',1,1,1,2,'S001.S001M002.S001M002F003'),
(18,1,'S001M003','职位管理','Module/SystemApp/RoleManage/Default.aspx','',1,0,3,1,'S001.S001M003'),
(19,18,'S001M003F001','添加职位','','',1,1,5,2,'S001.S001M003.S001M003F001'),
(20,18,'S001M003F002','修改职位','','',1,1,4,2,'S001.S001M003.S001M003F002'),
(21,18,'S001M003F003','删除职位','','',1,1,3,2,'S001.S001M003.S001M003F003'),
(22,18,'S001M003F004','同步职位权限','','',1,1,2,2,'S001.S001M003.S001M003F004'),
(23,18,'S001M003F005','设置职位权限','','',1,1,1,2,'S001.S001M003.S001M003F005'),
(24,1,'S001M004','部门管理','Module/SystemApp/DepartmentManage/Default.aspx','',1,0,2,1,'S001.S001M004'),
(25,24,'S001M004F001','添加','','',1,1,3,2,'S001.S001M004.S001M004F001'),
(26,24,'S001M004F002','修改','','',1,1,2,2,'S001.S001M004.S001M004F002'),
(27,24,'S001M004F003','删除','','',1,1,1,2,'S001.S001M004.S001M004F003'),
(28,1,'S001M005','数据字典','Module/SystemApp/Dictionary/Default.aspx','',1,0,1,1,'S001.S001M005'),
(29,2,'S002M001','修改密码','Module/PersonPanel/UpdatePwd.aspx','',1,0,2,1,'S002.S002M001'),
(30,2,'S002M002','个人资料','Module/PersonPanel/UserInfo.aspx','',1,0,1,1,'S002.S002M002'),
(31,3,'S003M001','入库查询','Module/Statistics/In.aspx','',1,0,6,1,'S003.S003M001'),
(32,3,'S003M002','出库查询','Module/Statistics/Out.aspx','',1,0,5,1,'S003.S003M002'),
(33,3,'S003M003','月入库统计','Module/Statistics/MonthIn.aspx','',1,0,4,1,'S003.S003M003'),
(34,3,'S003M004','月出库统计','Module/Statistics/MonthOut.aspx','',1,0,3,1,'S003.S003M004'),
(35,3,'S003M005','进出流水','Module/Statistics/InAndOut.aspx','',1,0,2,1,'S003.S003M005'),
(36,3,'S003M006','库存统计','Module/Statistics/Stock.aspx','',1,0,1,1,'S003.S003M006'),
(37,4,'S004M001','食堂入库','Module/Invoicing/GoodsIn.aspx','',1,0,2,1,'S004.S004M001'),
(38,37,'S004M001F001','添加','','',1,1,3,2,'S004.S004M001.S004M001F001'),
(39,37,'S004M001F002','修改','','',1,1,2,2,'S004.S004M001.S004M001F002'),
(40,37,'S004M001F003','删除','','',1,1,1,2,'S004.S004M001.S004M001F003'),
(41,4,'S004M002','食堂出库','Module/Invoicing/GoodOut.aspx','',1,0,1,1,'S004.S004M002'),
(42,41,'S004M002F001','添加','','',1,1,3,2,'S004.S004M002.S004M002F001'),
(43,41,'S004M002F002','修改','','',1,1,2,2,'S004.S004M002.S004M002F002'),
(44,41,'S004M002F003','删除','','',1,1,1,2,'S004.S004M002.S004M002F003'),
(45,5,'S005M001','供货商管理','Module/BasicInfo/ProvideManage.aspx','',1,0,2,1,'S005.S005M001'),
(46,45,'S005M001F001','添加','','',1,1,3,2,'S005.S005M001.S005M001F001'),
(47,45,'S005M001F002','修改','','',1,1,2,2,'S005.S005M001.S005M001F002'),
(48,45,'S005M001F003','删除','','',1,1,1,2,'S005.S005M001.S005M001F003'),
(49,5,'S005M002','货品管理','Module/BasicInfo/GoodsManage.aspx','',1,0,1,1,'S005.S005M002'),
(50,49,'S005M002F001','添加','','',1,1,3,2,'S005.S005M002.S005M002F001'),
(51,49,'S005M002F002','修改','','',1,1,2,2,'S005.S005M002.S005M002F002'),
(52,49,'S005M002F003','删除','','',1,1,1,2,'S005.S005M002.S005M002F003'),
(53,6,'S006M001','系统状态','Module/SysMaintenance/SystemState.aspx','',1,0,4,1,'S006.S006M001'),
(54,6,'S006M002','系统日志','Module/SysMaintenance/SystemLogs.aspx','',1,0,3,1,'S006.S006M002'),
(55,6,'S006M003','系统设置','Module/SysMaintenance/SystemConfig.aspx','',1,0,2,1,'S006.S006M003'),
(56,6,'S006M004','数据备份','Module/SysMaintenance/SystemBackup.aspx','',1,0,1,1,'S006.S006M004');
