-- CYMETIX seed rows (T-SQL), loaded once into a new database after schema.sql.
-- Ids come from IDENTITY(1,1) in insertion order, so the rows below get:
--   platforms 1 TaoBao, 2 Jd, 3 Pdd; channel 1 MoneyTask; admin roles 1-2; admin menus 1-9.
-- Enum values are the ints of CYMETIX.Model (e.g. UserLevel.UserRole 1 = 试客, 2 = 商户).

-- Platforms (TaskPlatformDal looks platforms up by CallKey, which equals TaskPlatformModel.PlatformType names)
INSERT INTO CYMETIX_TaskPlatform (Name, CallKey, IconPath, State) VALUES (N'淘宝', 'TaoBao', '/Image/platform/taobao.png', 1);
INSERT INTO CYMETIX_TaskPlatform (Name, CallKey, IconPath, State) VALUES (N'京东', 'Jd', '/Image/platform/jd.png', 1);
INSERT INTO CYMETIX_TaskPlatform (Name, CallKey, IconPath, State) VALUES (N'拼多多', 'Pdd', '/Image/platform/pdd.png', 1);

-- Channel
INSERT INTO CYMETIX_TaskChannel (Name, CallKey, State) VALUES (N'红包任务', 'MoneyTask', 1);

-- Service fee per platform for the MoneyTask channel (SellTaskMoney/Add needs a matching row)
INSERT INTO CYMETIX_TaskServiceCostConfig (ChannelId, PlatformId, MinMoney, MaxMoney, BuyerCost, SellerCost) VALUES (1, 1, 0, 100000, 5, 8);
INSERT INTO CYMETIX_TaskServiceCostConfig (ChannelId, PlatformId, MinMoney, MaxMoney, BuyerCost, SellerCost) VALUES (1, 2, 0, 100000, 5, 8);
INSERT INTO CYMETIX_TaskServiceCostConfig (ChannelId, PlatformId, MinMoney, MaxMoney, BuyerCost, SellerCost) VALUES (1, 3, 0, 100000, 5, 8);

-- User levels per role (UpgradePoint = points needed for the level; Member/Home/Index needs a higher level to exist)
INSERT INTO CYMETIX_UserLevel (Name, Icon, UserRole, UpgradePoint, IsLock) VALUES (N'普通试客', '/Image/level/1.png', 1, 0, 0);
INSERT INTO CYMETIX_UserLevel (Name, Icon, UserRole, UpgradePoint, IsLock) VALUES (N'白银试客', '/Image/level/2.png', 1, 1000, 0);
INSERT INTO CYMETIX_UserLevel (Name, Icon, UserRole, UpgradePoint, IsLock) VALUES (N'黄金试客', '/Image/level/3.png', 1, 10000, 0);
INSERT INTO CYMETIX_UserLevel (Name, Icon, UserRole, UpgradePoint, IsLock) VALUES (N'普通商户', '/Image/level/1.png', 2, 0, 0);
INSERT INTO CYMETIX_UserLevel (Name, Icon, UserRole, UpgradePoint, IsLock) VALUES (N'白银商户', '/Image/level/2.png', 2, 1000, 0);
INSERT INTO CYMETIX_UserLevel (Name, Icon, UserRole, UpgradePoint, IsLock) VALUES (N'黄金商户', '/Image/level/3.png', 2, 10000, 0);

-- Admin menus: ParentId 0 = top level; Url is the page that AdminDal.IsHavePermission checks ("/controller/action", lower case)
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (0, N'首页', '/home/index', 1);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (1, N'控制台', '/home/console', 2);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (0, N'数据统计', '', 3);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (3, N'滚动公告', '/home/getnewslist', 4);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (3, N'订单统计', '/home/gettaskorderstatis', 5);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (3, N'平台统计', '/home/gettaskplatstatis', 6);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (3, N'注册统计', '/home/getregusercountstatis', 7);
-- BaseController checks every action of a signed-in administrator, signing in and out too
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (1, N'登录', '/home/login', 8);
INSERT INTO CYMETIX_AdminMenu (ParentId, Name, Url, Sort) VALUES (1, N'退出', '/home/logout', 9);

-- Administrator role covering every menu above
INSERT INTO CYMETIX_AdminRole (MenuIds) VALUES ('1,2,3,4,5,6,7,8,9');
-- Role 2: home, console and sign-in pages only, without the statistics menus
INSERT INTO CYMETIX_AdminRole (MenuIds) VALUES ('1,2,8,9');

-- First administrator: login admin, password admin123.
-- PassWord is the lowercase 32-hex MD5 of the UTF-8 password (MD5Encode.GetMd5Hash); State 0 = not locked.
INSERT INTO CYMETIX_Admin (LoginName, PassWord, RoleId, State) VALUES ('admin', '0192023a7bbd73250516f069df18b500', 1, 0);
-- Administrator viewer / viewer123 with role 2; administrator locked / locked123, locked (State 1 = AdminModel.EnumState.Lock)
INSERT INTO CYMETIX_Admin (LoginName, PassWord, RoleId, State) VALUES ('viewer', '49e5e739ea41d635246cd9cd21af17c4', 2, 0);
INSERT INTO CYMETIX_Admin (LoginName, PassWord, RoleId, State) VALUES ('locked', '08ed4ac220fe9ec837c46a312476c963', 1, 1);

-- News: Type 1 = 赚他钱/h5 (试客帮助), 2 = 让他赚/pc (商家帮助), 3 = 平台公告; Class 1 = 新手入门
INSERT INTO CYMETIX_News (Type, Class, Title, Content, Sort, CreateTime) VALUES (3, 1, N'欢迎使用CYMETIX', N'<p>平台已上线，欢迎注册试客和商家。</p>', 1, getdate());
INSERT INTO CYMETIX_News (Type, Class, Title, Content, Sort, CreateTime) VALUES (1, 1, N'试客如何接任务', N'<p>绑定买号并通过审核后，即可在任务大厅申请任务。</p>', 2, getdate());
INSERT INTO CYMETIX_News (Type, Class, Title, Content, Sort, CreateTime) VALUES (2, 1, N'商家如何发布任务', N'<p>绑定店铺并通过审核后，即可发布红包任务。</p>', 3, getdate());

-- Area dictionary (a few provinces with one city and one district each); provinces hang under Code 100000
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (110000, 100000, N'北京市', 'Beijing', 1);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (110100, 110000, N'北京市', 'Beijing', 2);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (110101, 110100, N'东城区', 'Dongcheng', 3);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (330000, 100000, N'浙江省', 'Zhejiang', 1);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (330100, 330000, N'杭州市', 'Hangzhou', 2);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (330106, 330100, N'西湖区', 'Xihu', 3);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (440000, 100000, N'广东省', 'Guangdong', 1);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (440100, 440000, N'广州市', 'Guangzhou', 2);
INSERT INTO CYMETIX_AreaDict (Code, ParentId, Name, Pinyin, LevelType) VALUES (440106, 440100, N'天河区', 'Tianhe', 3);

-- System configuration read through SysConfigsStatic.ConfigValue(key[, platformId[, channelId]]).
-- Site-wide keys have PlatformId 0 and ChannelId 0.
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_web_name', N'CYMETIX', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_web_logo', '/Image/public/logo.png', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_web_beian', N'ICP备00000000号', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_web_statistical_code', '', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_link_telephone', '400-000-0000', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_shokey_qq', '100000000', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('sys_business_qq', '100000001', 0, 0);
-- Registration: user_reg_status 1 open, 2 closed, 3 invitation only; "1" switches the check on for the others
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('user_reg_status', '1', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('user_check_mobile', '1', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('user_need_qq', '0', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('user_reg_verify', '0', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('user_reg_msg_status', '2', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('user_reg_msg_txt', N'欢迎注册CYMETIX！', 0, 0);
-- Spread (invitation)
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('spread_endtime_txt', '2099-12-31 23:59:59', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('spread_codecount_txt', '100', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('spread_remark_txt', N'<p>邀请好友注册成为试客，好友完成任务您可获得推广奖励。</p>', 0, 0);
-- Upload: upload_type 1 = local disk (/Upload/...), 2 = Aliyun OSS (the OSS keys are then needed)
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('upload_type', '1', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('upload_aliyun_bucket', '', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('upload_aliyun_keyid', '', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('upload_aliyun_secretkey', '', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('upload_aliyun_endpoint', '', 0, 0);
-- Recharge (Alipay QR code; recharge_show_qrcode_type 1 = scan transfer, 2 = transfer to account)
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('recharge_alipay_pid', '2088000000000000', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('recharge_show_qrcode_type', '1', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('recharge_alipay_name', N'CYMETIX', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('recharge_alipay_account', 'pay@cymetix.local', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('recharge_app_pid', '10000', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('recharge_app_key', 'cymetix-recharge-key', 0, 0);
-- Withdraw: withdraw_account_type 1 bank, 2 Alipay, 3 WeChat; the fee rate applies below lessthen / above greaterthen
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_account_type', '2', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_user_min_money', '10', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_user_max_money', '5000', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_lessthen_money', '100', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_lessthen_money_service_charge', '0.01', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_greaterthen_money', '1000', 0, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('withdraw_greaterthen_money_service_charge', '0.005', 0, 0);
-- Per platform (ChannelId 0): buy-account screenshots ("1" = required), bind limit, shop screenshot tip
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_tb_userinfo_screenshot', '1', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_evaluate_screenshot', '0', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_taoqi_screenshot', '0', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_AlipayAuthentic_screenshot', '0', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_huabei_screenshot', '0', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_jd_userinfo_screenshot', '1', 2, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_vipscore_screenshot', '0', 2, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_upload_pdd_userinfo_screenshot', '1', 3, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_bind_max_count', '5', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_bind_max_count', '5', 2, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('buyaccount_bind_max_count', '5', 3, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('shop_upload_background_screenshot_tip', N'<p>请上传店铺后台首页截图，需能看到掌柜名。</p>', 1, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('shop_upload_background_screenshot_tip', N'<p>请上传店铺后台首页截图，需能看到店铺名。</p>', 2, 0);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('shop_upload_background_screenshot_tip', N'<p>请上传店铺后台首页截图，需能看到店铺名。</p>', 3, 0);
-- Per platform and MoneyTask channel: refund type (1 = TaskBase.EnumRefundType.PlatformRefund; 4 = commission is AppendMoney only)
-- and task sharing (1 = TaskMoneyModel.EnumShareTaskEnable.True, 0 = off)
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('task_send_refund_type', '1', 1, 1);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('task_send_refund_type', '1', 2, 1);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('task_send_refund_type', '1', 3, 1);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('task_share_enable', '1', 1, 1);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('task_share_enable', '1', 2, 1);
INSERT INTO CYMETIX_SysConfig (ConfigKey, ConfigValue, PlatformId, ChannelId) VALUES ('task_share_enable', '1', 3, 1);

-- Couriers a task can book (ExpressModel.Code; State 1 = 正常使用); SellingPrice is charged per task
INSERT INTO CYMETIX_Express (PlatformId, Name, Code, SellingPrice, State) VALUES (1, N'圆通快递', 101, 3, 1);
INSERT INTO CYMETIX_Express (PlatformId, Name, Code, SellingPrice, State) VALUES (2, N'京东快递', 201, 4, 1);
INSERT INTO CYMETIX_Express (PlatformId, Name, Code, SellingPrice, State) VALUES (3, N'申通快递', 301, 3, 1);
