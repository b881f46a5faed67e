-- CYMETIX schema (T-SQL). One table per model class of CYMETIX.Model ([Table] name, [Key] Id as identity,
-- one column per property that is not [Editable(false)]); enums are int, money decimal(18,2).
-- Table names are written CYMETIX_<Entity>; SQL Server (and the SQLite stand-in) match them case-insensitively,
-- so the given SQL "cymetix_taskMoney" reaches CYMETIX_TaskMoney.
-- Plain table definitions only: no foreign keys, no indexes beyond the primary keys.

CREATE TABLE CYMETIX_AdminMenu (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ParentId int NULL,
    Name nvarchar(100) NULL,
    Url nvarchar(500) NULL,
    Sort int NULL
);

CREATE TABLE CYMETIX_Admin (
    Id int IDENTITY(1,1) PRIMARY KEY,
    LoginName nvarchar(100) NULL,
    PassWord nvarchar(100) NULL,
    RoleId int NULL,
    State int NULL
);

CREATE TABLE CYMETIX_AdminRole (
    Id int IDENTITY(1,1) PRIMARY KEY,
    MenuIds nvarchar(max) NULL
);

CREATE TABLE CYMETIX_AreaDict (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Code int NULL,
    ParentId int NULL,
    Name nvarchar(100) NULL,
    Pinyin nvarchar(100) NULL,
    LevelType int NULL
);

CREATE TABLE CYMETIX_Attachment (
    Id int IDENTITY(1,1) PRIMARY KEY,
    TableOpt nvarchar(100) NULL,
    TableId int NULL,
    FieldOpt int NULL,
    Url nvarchar(500) NULL
);

CREATE TABLE CYMETIX_BlackUser (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    Account nvarchar(100) NULL,
    Remarks nvarchar(max) NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_BuyAccount (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    Account nvarchar(100) NULL,
    PlatformId int NULL,
    Sex int NULL,
    Ages int NULL,
    AccountLevel int NULL,
    GoodsName nvarchar(50) NULL,
    GoodsTel nvarchar(100) NULL,
    GoodsProvince nvarchar(100) NULL,
    GoodsCity nvarchar(100) NULL,
    GoodsArea nvarchar(100) NULL,
    GoodsAddress nvarchar(500) NULL,
    Refuse nvarchar(max) NULL,
    State int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_Complaints (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ChannelId int NULL,
    OrderId int NULL,
    UserId int NULL,
    ComplainedUserId int NULL,
    OrderOrgState int NULL,
    Content nvarchar(max) NULL,
    BeginTime datetime NULL,
    State int NULL,
    ResultContent nvarchar(max) NULL,
    Remarks nvarchar(max) NULL
);

CREATE TABLE CYMETIX_Express (
    Id int IDENTITY(1,1) PRIMARY KEY,
    PlatformId int NULL,
    Name nvarchar(100) NULL,
    Code int NULL,
    SellingPrice decimal(18,2) NULL,
    State int NULL
);

CREATE TABLE CYMETIX_Message (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    Content nvarchar(max) NULL,
    MsgType int NULL,
    State int NULL,
    DateTime datetime NULL
);

CREATE TABLE CYMETIX_MobileCode (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Mobile nvarchar(100) NULL,
    Code nvarchar(100) NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_News (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Type int NULL,
    Class int NULL,
    Title nvarchar(500) NULL,
    Content nvarchar(max) NULL,
    Sort int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_OperateLog (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    Money decimal(18,2) NULL,
    AccountMoney decimal(18,2) NULL,
    Type int NULL,
    Remark nvarchar(max) NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_PointLog (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    Point int NULL,
    AccountPoint int NULL,
    Type int NULL,
    Remark nvarchar(max) NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_RechargeLog (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    PayType int NULL,
    CardNumber nvarchar(100) NULL,
    Money decimal(18,2) NULL,
    TradeNo nvarchar(100) NULL,
    State int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_ShopAccount (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    PlatformId int NULL,
    Name nvarchar(100) NULL,
    Account nvarchar(100) NULL,
    ShopUrl nvarchar(500) NULL,
    ShopPic nvarchar(500) NULL,
    RepeatBuyDay int NULL,
    SendName nvarchar(100) NULL,
    SendTel nvarchar(100) NULL,
    SendProvince nvarchar(100) NULL,
    SendCity nvarchar(100) NULL,
    SendArea nvarchar(100) NULL,
    SendAddress nvarchar(500) NULL,
    Refuse nvarchar(max) NULL,
    State int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_Spread (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    SpreadUserId int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_SysConfig (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ConfigKey nvarchar(100) NULL,
    ConfigValue nvarchar(max) NULL,
    PlatformId int NULL,
    ChannelId int NULL
);

CREATE TABLE CYMETIX_TaskChannel (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(100) NULL,
    CallKey nvarchar(100) NULL,
    State int NULL
);

CREATE TABLE CYMETIX_TaskCost (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ChannelId int NULL,
    TaskId int NULL,
    CostType int NULL,
    Money decimal(18,2) NULL,
    Remark nvarchar(max) NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_TaskKeyWord (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ChannelId int NULL,
    TaskId int NULL,
    OrderId int NULL,
    KeyWord nvarchar(200) NULL,
    Describe nvarchar(500) NULL
);

CREATE TABLE CYMETIX_TaskMoney (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    PlatformId int NULL,
    ShopId int NULL,
    OrderTerminal int NULL,
    GoodsName nvarchar(500) NULL,
    GoodsUrl nvarchar(500) NULL,
    GoodsPic nvarchar(500) NULL,
    GoodsSku nvarchar(500) NULL,
    UnitPrice decimal(18,2) NULL,
    TaskCount int NULL,
    StockCount int NULL,
    TaskTip nvarchar(max) NULL,
    ContrastNum int NULL,
    BrowseNum int NULL,
    DelayBuyDay int NULL,
    AppendMoney decimal(18,2) NULL,
    Commission decimal(18,2) NULL,
    ServiceFee decimal(18,2) NULL,
    RefundType int NULL,
    LimitBuyLevel int NULL,
    LimitCollectShop int NULL,
    LimitCollectGoods int NULL,
    LimitChat int NULL,
    LimitAuditAccount int NULL,
    LimitSex int NULL,
    LimitAge int NULL,
    LimitArea nvarchar(max) NULL,
    LimitRecTime int NULL,
    LimitPutOn int NULL,
    EnterShopType int NULL,
    OrCodePic nvarchar(500) NULL,
    TaoPwd nvarchar(500) NULL,
    RemarkType int NULL,
    AppendRemarkType int NULL,
    ExpressCode int NULL,
    IsTaskTemp int NULL,
    TaskTempName nvarchar(100) NULL,
    TaskRemarkFlag int NULL,
    TaskRemark nvarchar(max) NULL,
    State int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_TaskMoneyOrder (
    Id int IDENTITY(1,1) PRIMARY KEY,
    TaskId int NULL,
    TaskUserId int NULL,
    ShopId int NULL,
    AccepterId int NULL,
    AccountId int NULL,
    State int NULL,
    AcceptTime datetime NULL,
    NotPayCancelTime datetime NULL,
    LookGoodsTime datetime NULL,
    PayMoney decimal(18,2) NULL,
    OrderNo nvarchar(100) NULL,
    PayTime datetime NULL,
    ExpressCode nvarchar(100) NULL,
    SendTime datetime NULL,
    RecTime datetime NULL,
    FinishTime datetime NULL,
    CancelRole int NULL
);

CREATE TABLE CYMETIX_TaskPlatform (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(100) NULL,
    CallKey nvarchar(100) NULL,
    IconPath nvarchar(500) NULL,
    State int NULL
);

CREATE TABLE CYMETIX_TaskPutOn (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ChannelId int NULL,
    TaskId int NULL,
    OrderId int NULL,
    PutTime datetime NULL
);

CREATE TABLE CYMETIX_TaskRemark (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ChannelId int NULL,
    TaskId int NULL,
    OrderId int NULL,
    OptionType int NULL,
    Remark nvarchar(max) NULL,
    Pic1 nvarchar(500) NULL,
    Pic2 nvarchar(500) NULL,
    Pic3 nvarchar(500) NULL,
    Pic4 nvarchar(500) NULL,
    Pic5 nvarchar(500) NULL
);

CREATE TABLE CYMETIX_TaskServiceCostConfig (
    Id int IDENTITY(1,1) PRIMARY KEY,
    ChannelId int NULL,
    PlatformId int NULL,
    MinMoney decimal(18,2) NULL,
    MaxMoney decimal(18,2) NULL,
    BuyerCost decimal(18,2) NULL,
    SellerCost decimal(18,2) NULL
);

CREATE TABLE CYMETIX_UserInfo (
    Id int IDENTITY(1,1) PRIMARY KEY,
    LoginName nvarchar(100) NULL,
    PassWord nvarchar(100) NULL,
    PrivatePassWord nvarchar(100) NULL,
    Mobile nvarchar(100) NULL,
    QQ nvarchar(100) NULL,
    Email nvarchar(100) NULL,
    HeadPic nvarchar(500) NULL,
    Money decimal(18,2) NULL,
    Point int NULL,
    LevelId int NULL,
    RoleType int NULL,
    Status int NULL,
    InviteCode nvarchar(100) NULL,
    RefereeId int NULL,
    LimitLogin int NULL,
    LimitReceiveTask int NULL,
    LimitReleaseTask int NULL,
    LimitWithdraw int NULL,
    RegTime datetime NULL
);

CREATE TABLE CYMETIX_UserLevel (
    Id int IDENTITY(1,1) PRIMARY KEY,
    Name nvarchar(100) NULL,
    Icon nvarchar(500) NULL,
    UserRole int NULL,
    UpgradePoint int NULL,
    IsLock int NULL
);

CREATE TABLE CYMETIX_WithdrawAccount (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    RealName nvarchar(100) NULL,
    BankName int NULL,
    BankAccount nvarchar(100) NULL,
    ZfbAccount nvarchar(100) NULL,
    WxAccount nvarchar(100) NULL,
    Refuse nvarchar(max) NULL,
    State int NULL,
    CreateTime datetime NULL
);

CREATE TABLE CYMETIX_WithdrawLog (
    Id int IDENTITY(1,1) PRIMARY KEY,
    UserId int NULL,
    Account nvarchar(100) NULL,
    RealName nvarchar(100) NULL,
    BankName nvarchar(100) NULL,
    Money decimal(18,2) NULL,
    ServiceCharge decimal(18,2) NULL,
    AccountMoney decimal(18,2) NULL,
    FailContent nvarchar(max) NULL,
    State int NULL,
    CreateTime datetime NULL,
    FinishTime datetime NULL
);
