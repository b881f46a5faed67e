using System;
using Dapper;

namespace CYMETIX.Model
{
    /// <summary>
    /// 红包（垫付）任务，IsTaskTemp = 1 时兼作任务模板
    /// </summary>
    [Table("CYMETIX_TaskMoney")]
    public class TaskMoneyModel : TaskBase
    {
        [Key]
        public int Id { get; set; }
        /// <summary>发布商户</summary>
        public int UserId { get; set; }
        public int PlatformId { get; set; }
        public int ShopId { get; set; }
        public EnumOrderTerminal OrderTerminal { get; set; }
        public string GoodsName { get; set; }
        public string GoodsUrl { get; set; }
        public string GoodsPic { get; set; }
        public string GoodsSku { get; set; }
        /// <summary>商品单价</summary>
        public decimal UnitPrice { get; set; }
        /// <summary>任务数量</summary>
        public int TaskCount { get; set; }
        /// <summary>剩余库存</summary>
        public int StockCount { get; set; }
        public string TaskTip { get; set; }
        /// <summary>货比数量 0-3</summary>
        public int ContrastNum { get; set; }
        /// <summary>浏览副宝贝数量 0-3</summary>
        public int BrowseNum { get; set; }
        /// <summary>加购延时购买天数 0-3</summary>
        public int DelayBuyDay { get; set; }
        /// <summary>追加红包</summary>
        public decimal AppendMoney { get; set; }
        /// <summary>佣金</summary>
        public decimal Commission { get; set; }
        /// <summary>服务费</summary>
        public decimal ServiceFee { get; set; }
        public EnumRefundType RefundType { get; set; }
        /// <summary>买号信誉等级下限，0 不限</summary>
        public int LimitBuyLevel { get; set; }
        /// <summary>1 要求收藏店铺</summary>
        public int LimitCollectShop { get; set; }
        /// <summary>1 要求收藏宝贝</summary>
        public int LimitCollectGoods { get; set; }
        public int LimitChat { get; set; }
        /// <summary>大于 0 时需审核买号</summary>
        public int LimitAuditAccount { get; set; }
        /// <summary>BuyAccountModel.EnumSex 的值，0 不限</summary>
        public int LimitSex { get; set; }
        /// <summary>BuyAccountModel.EnumAges 的值，0 不限</summary>
        public int LimitAge { get; set; }
        /// <summary>排除的收货省份，逗号分隔，空串为不限</summary>
        public string LimitArea { get; set; }
        /// <summary>要求收货后好评的天数</summary>
        public int LimitRecTime { get; set; }
        /// <summary>1 限定上架时段</summary>
        public int LimitPutOn { get; set; }
        public EnumEnterShopType EnterShopType { get; set; }
        /// <summary>二维码图片</summary>
        public string OrCodePic { get; set; }
        /// <summary>淘口令</summary>
        public string TaoPwd { get; set; }
        public EnumRemarkType RemarkType { get; set; }
        public EnumRemarkType AppendRemarkType { get; set; }
        /// <summary>快递编码（ExpressModel.Code），0 不预约</summary>
        public int ExpressCode { get; set; }
        /// <summary>1 为任务模板</summary>
        public int IsTaskTemp { get; set; }
        public string TaskTempName { get; set; }
        /// <summary>备注旗标 0-5</summary>
        public int TaskRemarkFlag { get; set; }
        public string TaskRemark { get; set; }
        public EnumState State { get; set; }
        public DateTime CreateTime { get; set; }

        /// <summary>平台名称（关联 TaskPlatform）</summary>
        [Editable(false)]
        public string PlatName { get; set; }
        /// <summary>平台图标（关联 TaskPlatform）</summary>
        [Editable(false)]
        public string PlatIcon { get; set; }
        /// <summary>店铺名称（关联 ShopAccount）</summary>
        [Editable(false)]
        public string ShopName { get; set; }
        /// <summary>商户用户名（关联 UserInfo）</summary>
        [Editable(false)]
        public string uLoginName { get; set; }

        /// <summary>
        /// 任务状态，各处不同写法为同值别名；ToString() 取 SellTaskMoney/List 视图比较的中文名。
        /// Ing 单独成值：若与 已上架 同值，CancelOrder（Api TaskMoney）对上架任务恒拒绝。
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumState
        {
            WaitPay = 1,
            DaiShenHe = 2, WaitAudit = 2, 待审核 = 2,
            ShenHeNotPass = 3, 审核失败 = 3,
            已上架 = 4, 进行中 = 4, OnsaleNotAccept = 4,
            继续赏金中 = 5,
            已暂停 = 6, 暂停中 = 6,
            Ing = 7,
            已完成 = 8,
            已取消 = 9,
        }

        /// <summary>
        /// 进店方式：1-3 为关键词类（各处按出现顺序对应），4 二维码图片，5 淘口令，6 直接打开
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumEnterShopType
        {
            宝贝 = 1, 手工输入 = 1, 搜索进入 = 1, 直接搜索 = 1, RandomKeyWord = 1, 关键词进店 = 1,
            店铺 = 2, 系统提示 = 2, 收藏进店 = 2, 计算进入 = 2, 从百度搜 = 2, AssignKeyWord = 2,
            直通车进店 = 3, 直通车 = 3, 搜索展示 = 3, 快速搜索 = 3, 从淘宝搜 = 3, DirectLinkl = 3,
            图片进店 = 4, 二维码 = 4, 二维码图片 = 4,
            淘口令进店 = 5, 口令 = 5, 兑换码 = 5,
            直接打开 = 6,
        }

        /// <summary>
        /// 评价要求：0 不评价，1 指定评语，2 指定评语并晒图（视图以 &gt; 0 判断要求好评）
        /// 同值成员的排列决定 Mono 上 ToString() 取哪个名字（见 UserInfoModel.EnumRoleType），增删成员后须复查。
        /// </summary>
        public enum EnumRemarkType
        {
            NotSet = 0, Interdict = 0, 不追评 = 0,
            设置中差评 = 1, 指定 = 1, 默认留言 = 1, 指定评价 = 1, 主图评价 = 1,
            设置好评 = 2, 指定晒图 = 2, 随机 = 2, 自定义留言 = 2, 两者要求 = 2,
        }

        /// <summary>
        /// 下单终端
        /// </summary>
        public enum EnumOrderTerminal
        {
            PC = 1,
            Mobil = 2,
        }

        /// <summary>
        /// 分享开关（配置 task_share_enable 的值）
        /// </summary>
        public enum EnumShareTaskEnable
        {
            True = 1,
        }
    }
}
