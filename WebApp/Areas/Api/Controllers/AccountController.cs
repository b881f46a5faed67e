/*
 * JSON endpoints for anonymous login, registration and password reset, and for a signed-in user's
 * buyer accounts and withdrawal accounts. Each action reads form or query values, checks them one
 * after another, and returns at the first failure with an object holding msg and code; the replies
 * built here use code 0 for success. Registration and reset check a picture code kept in
 * Session["ValidateCode"]. Mobile numbers are checked through MobileCodeDal, and login and
 * registration sign the user in with HttpFormsAuthentication. The list and edit endpoints scope
 * every query to the inherited userId, and SysConfigsStatic settings switch registration rules on
 * and off.
 */
using CYMETIX.ORM;
using CYMETIX.Core;
using CYMETIX.MvcEx;
using CYMETIX.Model;
using CYMETIX.DAL;
using System;
using System.Web;
using System.Linq;
using System.Drawing;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Web.Mvc;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using CYMETIX.Core.Extensions;
using CYMETIX.Core.Common;
using Newtonsoft.Json.Linq;

namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// Derives from BaseController, which supplies the userId that every buyer-account and
    /// withdrawal-account query below is limited to.
    /// </summary>
    public class AccountController : WebApp.Controllers.BaseController
    {
        /// <summary>
        /// Only UserReg uses this shared instance. UserLogin and ForgotPassWord each declare a
        /// local userDal that hides it.
        /// </summary>
        UserInfoDal userDal = new UserInfoDal();
        /// <summary>
        /// Used in GetBuyAccountList to turn a platform's numeric AccountLevel into display text.
        /// </summary>
        BuyAccountDal accountDal = new BuyAccountDal();


        public AccountController()
        {

        }

        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        [HttpPost, AllowAnonymous]
        public JsonResult UserLogin()
        {
            // Only Ajax posts are handled. Any other request skips the checks and gets the "登录异常"
            // reply with code 1.
            if (Request.IsAjaxRequest())
            {
                UserInfoDal userDal = new UserInfoDal();
                UserInfoModel uinfo = new UserInfoModel();
                // loginType 1 means user name and password, 2 means mobile plus SMS code. A value
                // that reads as 0 is refused straight away.
                int logintype = EKRequest.GetFormInt("loginType", 0);
                if (logintype == 0)
                {
                    return Json(new { msg = "登录方式异常!", code = 1 });
                }

                //普通登录
                if (logintype == 1)
                {
                    // GetPassWordLogin is given the raw password and returns null when the pair
                    // does not match, so the same message covers both an unknown name and a wrong
                    // password.
                    string username = EKRequest.GetFormString("userName", true).Trim();
                    string password = EKRequest.GetFormString("passWord");
                    uinfo = userDal.GetPassWordLogin(username, password);
                    if (uinfo == null)
                    {
                        return Json(new { msg = "用户名或者密码错误!", code = 1 });
                    }
                }
                //手机登录
                if (logintype == 2)
                {
                    string sms = EKRequest.GetFormString("smsCode", true).Trim();
                    string mobile = EKRequest.GetFormString("mobile", true).Trim();
                    MobileCodeDal codeDal = new MobileCodeDal();
                    // The SMS code must match the mobile number before the account is looked up,
                    // so an unknown number is only reported after a valid code.
                    if (!codeDal.CheckSmsCode(mobile, sms))
                    {
                        return Json(new { msg = "短信验证码不正确!", code = 1 });
                    }

                    uinfo = userDal.GetMobileLogin(mobile);
                    if (uinfo == null)
                    {
                        return Json(new { msg = "手机号不存在!", code = 1 });
                    }
                }
                //审核
                if (uinfo.Status != UserInfoModel.EnumStatus.Ok)
                {
                    return Json(new { msg = "您的帐号还未审核通过！", code = 1 });
                }
                //限制
                if (uinfo.LimitLogin == UserInfoModel.EnumLimit.Forbidden)
                {
                    return Json(new { msg = "您的帐号已经被限制登录！", code = 1 });
                }

                // roleType is optional and is compared as an integer with the stored RoleType.
                // When they differ, the reply depends on the stored role: a Shokey user is told
                // that only merchants may log in, and any other role is told that only buyers may.
                string roletype = EKRequest.GetFormString("roleType");
                //判断身份     1是发任务   2是接任务
                if (roletype != string.Empty)
                {
                    if ((int)uinfo.RoleType != roletype.ToInt())
                    {
                        if (uinfo.RoleType == UserInfoModel.EnumRoleType.Shokey)
                        {
                            return Json(new { msg = "抱歉，只有商家才可以登录！", code = 1 });
                        }
                        else
                        {
                            return Json(new { msg = "抱歉，只有买家才可以登录！", code = 1 });
                        }
                    }
                }

                // The cookie role is "Business" only for the Business role and "Shokey" for every
                // other role. The FormAuthorize(Roles = "Shokey") checks further down match
                // against this string.
                HttpFormsAuthentication.SetAuthenticationCookie(new FormsUserModel()
                {
                    UserId = uinfo.Id,
                    LoginName = uinfo.LoginName,
                    Role = uinfo.RoleType == UserInfoModel.EnumRoleType.Business ? "Business" : "Shokey",
                }, 30);
                return Json(new { msg = "登录成功!", code = 0 });
            }
            return Json(new { msg = "登录异常!", code = 1 });
        }

        /// <summary>
        /// 用户注册
        /// </summary>
        /// <returns></returns>
        [HttpPost, AllowAnonymous]
        public JsonResult UserReg()
        {
            if (Request.IsAjaxRequest())
            {
                // user_reg_status "2" closes registration entirely. "3" further down allows
                // registration only with a valid invitation.
                if (SysConfigsStatic.ConfigValue("user_reg_status") == "2")
                {
                    return Json(new { msg = "抱歉平台已经关闭注册!", code = 1 });
                }
                UserInfoModel model = new UserInfoModel();
                model.LoginName = EKRequest.GetFormString("loginName", true).Trim();
                model.Mobile = EKRequest.GetFormString("mobile");

                // Sending any non-empty specialRegister skips the picture code. Otherwise the code
                // is compared case-insensitively with the session value and removed only after it
                // matches, so a code that passed once cannot pass a second request.
                if (EKRequest.GetFormString("specialRegister") == string.Empty)//非指定账户注册需要输入图片验证码
                {
                    string picCode = EKRequest.GetFormString("picCode");
                    if (string.IsNullOrEmpty(picCode)) { return Json(new { msg = "请输入图形验证码", code = 1 }); }
                    if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != picCode.ToLower()) { return Json(new { msg = "图形验证码不正确", code = 1 }); }
                    Session.Remove("ValidateCode");
                }

                //判断用户名
                if (string.IsNullOrEmpty(model.LoginName))
                {
                    return Json(new { msg = "请输入用户名!", code = 1 });
                }
                // Login names must be unique. The name goes in as a query parameter, and any
                // existing row with it stops registration.
                if (userDal.Count("where LoginName=@LoginName", new { LoginName = model.LoginName }) > 0)
                {
                    return Json(new { msg = "用户名已经存在!", code = 1 });
                }

                // When user_check_mobile is "1", the mobile must be given, unused by any other
                // account, and confirmed by SMS. With any other setting, the mobile is stored as
                // sent, even empty, and is not checked.
                if (SysConfigsStatic.ConfigValue("user_check_mobile") == "1")  //手机号必填
                {
                    if (string.IsNullOrEmpty(model.Mobile))
                    {
                        return Json(new { msg = "请输入手机号!", code = 1 });
                    }
                    if (userDal.Count("where Mobile=@Mobile", new { Mobile = model.Mobile }) > 0)
                    {
                        return Json(new { msg = "手机号已经存在!", code = 1 });
                    }
                    string sms = EKRequest.GetFormString("smsCode", true).Trim();
                    MobileCodeDal codeDal = new MobileCodeDal();
                    if (!codeDal.CheckSmsCode(model.Mobile, sms))
                    {
                        return Json(new { msg = "短信验证码不正确!", code = 1 });
                    }
                }

                // The QQ number is required only when user_need_qq is "1". Otherwise an empty
                // string is stored, even if the form sent one.
                if (SysConfigsStatic.ConfigValue("user_need_qq") == "1")  //QQ号必填
                {
                    if (!string.IsNullOrEmpty(EKRequest.GetFormString("qq")))
                    {
                        model.QQ = EKRequest.GetFormString("qq");
                    }
                    else
                    {
                        return Json(new { msg = "请输入QQ号!", code = 1 });
                    }
                }
                else
                {
                    model.QQ = string.Empty;
                }

                //判断长度密码
                if (EKRequest.GetFormString("passWord").Length < 6 || EKRequest.GetFormString("passWord").Length > 18)
                {
                    return Json(new { msg = "密码长度应在6至18位之间!", code = 1 });
                }
                model.PassWord = MD5Encode.GetMd5Hash(EKRequest.GetFormString("passWord"));

                model.HeadPic = string.Empty;
                model.Money = decimal.Zero;
                model.Point = 0;
                model.Status = UserInfoModel.EnumStatus.Ok;
                // New accounts start as Ok and can sign in at once, unless user_reg_verify is "1",
                // which holds them for approval.
                if (SysConfigsStatic.ConfigValue("user_reg_verify") == "1") //设置注册审核
                {
                    model.Status = UserInfoModel.EnumStatus.VerifyWait;
                }
                model.InviteCode = userDal.MakeInviteCode(8);//生成邀请码
                model.RefereeId = 0;
                // A referee is set only if all four tests pass: a code was sent,
                // spread_endtime_txt is still in the future, the code maps to a user id above 0,
                // and that code has been used fewer times than spread_codecount_txt. For example,
                // with a limit of 10 and 10 registrations already counted for the code, 10 > 10 is
                // false and RefereeId stays 0. Because && stops early, the date setting is parsed
                // only when a code was sent.
                if (!string.IsNullOrEmpty(EKRequest.GetFormString("refereeCode")) && Convert.ToDateTime(SysConfigsStatic.ConfigValue("spread_endtime_txt")) > DateTime.Now
                    && userDal.InviteCodeToUserId(EKRequest.GetFormString("refereeCode")) > 0 && Convert.ToInt32(SysConfigsStatic.ConfigValue("spread_codecount_txt")) > (new SpreadDal()).GetSpreadCount(EKRequest.GetFormString("refereeCode")))
                {
                    model.RefereeId = userDal.InviteCodeToUserId(EKRequest.GetFormString("refereeCode"));   //有效邀请码为推荐人id              
                }

                // In invitation-only mode, a missing or rejected referee code ends registration
                // here, before anything is written.
                if (SysConfigsStatic.ConfigValue("user_reg_status") == "3" && model.RefereeId == 0)
                {
                    return Json(new { msg = "抱歉，您需要邀请才可以注册!", code = 1 });
                }

                // RoleType is cast straight from the posted integer. The starting level comes from
                // the role and the zero Point set above.
                model.PrivatePassWord = string.Empty; model.RoleType = (UserInfoModel.EnumRoleType)EKRequest.GetFormInt("RoleType");
                model.LevelId = (new UserLevelDal()).GetPointToLevelId(model.Point, (int)model.RoleType);
                model.Email = string.Empty;
                model.LimitLogin = UserInfoModel.EnumLimit.Normal; model.LimitReceiveTask = UserInfoModel.EnumLimit.Normal; model.LimitReleaseTask = UserInfoModel.EnumLimit.Normal; model.LimitWithdraw = UserInfoModel.EnumLimit.Normal;
                model.RegTime = DateTime.Now.ToDateFormat();


                // RegUser reports success with Code 0 and puts the new user's id in Data, which is
                // cast to int for the cookie and the welcome message.
                TransMessage msg = userDal.RegUser(model, model.RefereeId);
                if (msg.Code == 0)
                {
                    //直接登录
                    FormsUserModel user = new FormsUserModel()
                    {
                        UserId = (int)msg.Data,
                        LoginName = model.LoginName,
                        Role = model.RoleType == UserInfoModel.EnumRoleType.Business ? "Business" : "Shokey",
                    };
                    // Accounts waiting for approval still get the success reply but are not signed
                    // in. This matches the Status check in UserLogin.
                    if (model.Status == UserInfoModel.EnumStatus.Ok)
                    {
                        HttpFormsAuthentication.SetAuthenticationCookie(user, 30);
                    }

                    //发送注册信息
                    if (SysConfigsStatic.ConfigValue("user_reg_msg_status") == "2" && SysConfigsStatic.ConfigValue("user_reg_msg_txt") != string.Empty)
                    {
                        MessageModel msgmodel = new MessageModel();
                        msgmodel.Content = SysConfigsStatic.ConfigValue("user_reg_msg_txt");
                        msgmodel.MsgType = MessageModel.EnumMsgType.System;
                        msgmodel.State = MessageModel.EnumState.Unread;
                        msgmodel.UserId = (int)msg.Data;
                        msgmodel.DateTime = DateTime.Now.ToDateFormat();
                        (new MessageDal()).Insert(msgmodel);
                    }

                    return Json(new { msg = "注册成功!", code = 0 });
                }
                // When registration fails, the message and code from RegUser are passed to the
                // client unchanged.
                return Json(new { msg = msg.Message, code = msg.Code });
            }
            return Json(new { msg = "注册异常!", code = 1 });
        }

        /// <summary>
        /// 忘记密码
        /// </summary>
        /// <returns></returns>
        [HttpPost, AllowAnonymous]
        public JsonResult ForgotPassWord()
        {
            // Unlike registration, the reset always requires the picture code; there is no
            // specialRegister bypass. The matched code is removed so it cannot be reused.
            if (Request.IsAjaxRequest())
            {
                UserInfoDal userDal = new UserInfoDal();
                UserInfoModel uinfo = new UserInfoModel();
                string password = EKRequest.GetFormString("passWord");
                string picCode = EKRequest.GetFormString("picCode");
                if (string.IsNullOrEmpty(picCode)) { return Json(new { msg = "请输入图形验证码", code = 1 }); }  //判断图形验证码
                if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != picCode.ToLower()) { return Json(new { msg = "图形验证码不正确", code = 1 }); }
                Session.Remove("ValidateCode");

                //手机登录
                string sms = EKRequest.GetFormString("smsCode", true).Trim();
                string mobile = EKRequest.GetFormString("mobile", true).Trim();
                MobileCodeDal codeDal = new MobileCodeDal();
                // Checks run in order: picture code, then SMS code for the mobile, then account
                // lookup. The password length is checked only after all three pass.
                if (!codeDal.CheckSmsCode(mobile, sms))
                {
                    return Json(new { msg = "短信验证码不正确!", code = 1 });
                }

                uinfo = userDal.GetMobileLogin(mobile);
                if (uinfo == null)
                {
                    return Json(new { msg = "手机号不存在!", code = 1 });
                }

                //判断长度密码
                if (password.Length < 6 || password.Length > 18)
                {
                    return Json(new { msg = "密码长度应在6至18位之间!", code = 1 });
                }

                // The new password is hashed the same way as in UserReg, so login can check it the
                // same way. Update then writes the whole loaded user row back.
                uinfo.PassWord = MD5Encode.GetMd5Hash(password);
                if (userDal.Update(uinfo))
                {
                    return Json(new { msg = "密码修改成功!", code = 0 });
                }
                return Json(new { msg = "密码修改失败!", code = 1 });

            }
            // Non-Ajax requests get the same "登录异常" text that UserLogin uses.
            return Json(new { msg = "登录异常!", code = 1 });
        }

        #region 买家账号接口
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles = "Shokey")]
        public JsonResult GetBuyAccountList()
        {
            // The WHERE clause is always limited to the signed-in user. The sort field is spliced
            // into ORDER BY only if it is made of letters, digits and underscores. "ascending"
            // gives asc and any other order value gives desc; for example,
            // field=Account&order=ascending gives "Account asc".
            string where = " where UserId=" + userId;
            string order = "CreateTime desc";
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z0-9_]+$"))
                order = Request.QueryString["field"] + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");
            // The platform filter is added only for a non-zero PlatformId, so 0 or a missing value
            // lists every platform.
            if (!string.IsNullOrEmpty(Request["PlatformId"]) && EKRequest.GetQueryInt("PlatformId", 0) != 0)
            {
                where += " and PlatformId=" + EKRequest.GetQueryInt("PlatformId");
            }
            // page and limit default to 1 and 10. Count uses the same WHERE without paging, so
            // count is the total number of matching rows, not the size of this page.
            var list = new BuyAccountDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), where, order);
            int count = new BuyAccountDal().Count(where);

            // Icons come from the cached platform list, matched by PlatformId. Ages is sent as its
            // description and AccountLevel as per-platform text.
            var platformlist = new TaskPlatformDal().CachePlatformList;
            var result = list.Select(
                x => new
                {
                    Id = x.Id,
                    UserId = x.UserId,
                    Account = x.Account,
                    PlatformId = x.PlatformId,
                    PlatIcon = platformlist.Where(p => p.Id == x.PlatformId).FirstOrDefault().IconPath,
                    Sex = x.Sex.ToString(),
                    Ages = x.Ages.GetDescription(),
                    AccountLevel = accountDal.GetAccountLevelText(x.PlatformId, x.AccountLevel),
                    GoodsName = x.GoodsName,
                    GoodsTel = x.GoodsTel,
                    GoodsProvince = x.GoodsProvince,
                    GoodsCity = x.GoodsCity,
                    GoodsArea = x.GoodsArea,
                    GoodsAddress = x.GoodsAddress,
                    Refuse = x.Refuse,
                    State = x.State.ToString(),
                    CreateTime = Convert.ToDateTime(x.CreateTime).ToString("yyyy-MM-dd")
                }).ToList();

            // AllowGet is needed because MVC refuses to return a JsonResult to a GET request by
            // default.
            return Json(new
            {
                code = 0,
                msg = "加载完成",
                count = count,
                list = result
            }, JsonRequestBehavior.AllowGet);

        }



        /// <summary>
        /// 新增编辑买号
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        [FormAuthorize(Roles = "Shokey")]
        [HttpPost]
        public JsonResult BuyAccountEdit(FormCollection form)
        {
            // Id in the form chooses the branch: a non-zero Id edits that record, and 0 adds a new
            // one.
            BuyAccountDal bllDAL = new BuyAccountDal();

            if (Request.IsAjaxRequest())
            {
                if (EKRequest.GetFormInt("Id", 0) != 0)//修改
                {
                    // An account is a duplicate when the same Account on the same platform belongs
                    // to another user, or to this user under a different Id. Either case returns
                    // code 2 here; the add branch uses code 3 for the same clash.
                    var othersAccounts = bllDAL.GetList("where Account=@Account and  UserId<>@UserId and PlatformId=@PlatformId", new { Account = EKRequest.GetFormString("Account"), UserId = userId, PlatformId = EKRequest.GetFormInt("PlatformId") });//待修改账号是否在别人账号下存在
                    var ownAccounts = bllDAL.GetList("where Id<>@Id and Account=@Account and  UserId=@UserId and PlatformId=@PlatformId", new { Id = EKRequest.GetFormInt("Id"), Account = EKRequest.GetFormString("Account"), UserId = userId, PlatformId = EKRequest.GetFormInt("PlatformId") });//待修改账号是否在自己账号下存在;
                    if (othersAccounts.Count > 0 || ownAccounts.Count > 0)
                    {
                        return Json(new { code = 2, msg = "该账号已被绑定" });
                    }
                    // The edit model carries no UserId, PlatformId or CreateTime; the Id and
                    // userId go to EditBuyAccount separately. State goes back to Verify, so an
                    // edited account is reviewed again.
                    BuyAccountModel model = new BuyAccountModel()
                    {
                        Account = EKRequest.GetFormString("Account"),
                        Sex = (BuyAccountModel.EnumSex)EKRequest.GetFormInt("Sex"),
                        Ages = (BuyAccountModel.EnumAges)EKRequest.GetFormInt("Ages"),
                        AccountLevel = EKRequest.GetFormInt("AccountLevel"),
                        GoodsName = EKRequest.GetFormString("GoodsName"),
                        GoodsTel = EKRequest.GetFormString("GoodsTel"),
                        GoodsProvince = EKRequest.GetFormString("GoodsProvince"),
                        GoodsCity = EKRequest.GetFormString("GoodsCity"),
                        GoodsArea = EKRequest.GetFormString("GoodsArea"),
                        GoodsAddress = EKRequest.GetFormString("GoodsAddress"),
                        State = BuyAccountModel.EnumState.Verify
                    };

                    //附加信息  
                    List<AttachmentModel> listAttach = new List<AttachmentModel>();
                    // The extra fields depend on the platform's call key: five for TaoBao, two for
                    // Jd, one for Pdd, and none for other platforms. On edit, each is tied to the
                    // existing Id.
                    if (TaskPlatformDal.GetPlatformCallKey(EKRequest.GetFormInt("PlatformId")) == TaskPlatformModel.PlatformType.TaoBao.ToString())
                    {
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbUserInfo, EKRequest.GetFormString("TbUserInfo"), EKRequest.GetFormInt("Id")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbEvaluate, EKRequest.GetFormString("TbEvaluate"), EKRequest.GetFormInt("Id")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbTaoQi, EKRequest.GetFormString("TbTaoQi"), EKRequest.GetFormInt("Id")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbAlipayAuthentic, EKRequest.GetFormString("TbAlipayAuthentic"), EKRequest.GetFormInt("Id")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbHuaBei, EKRequest.GetFormString("TbHuaBei"), EKRequest.GetFormInt("Id")));
                    }
                    if (TaskPlatformDal.GetPlatformCallKey(EKRequest.GetFormInt("PlatformId")) == TaskPlatformModel.PlatformType.Jd.ToString())
                    {
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.JdUserInfo, EKRequest.GetFormString("JdUserInfo"), EKRequest.GetFormInt("Id")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.JdVipScore, EKRequest.GetFormString("JdVipScore"), EKRequest.GetFormInt("Id")));
                    }
                    if (TaskPlatformDal.GetPlatformCallKey(EKRequest.GetFormInt("PlatformId")) == TaskPlatformModel.PlatformType.Pdd.ToString())
                    {
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.PddUserInfo, EKRequest.GetFormString("PddUserInfo"), EKRequest.GetFormInt("Id")));
                    }

                    var msg = bllDAL.EditBuyAccount(EKRequest.GetFormInt("Id"), userId, model, listAttach);
                    return Json(new { code = msg.Code, msg = msg.Message });
                }
                else//新增
                {
                    #region 新增
                    // Only the add branch rejects a zero PlatformId, returning code 2.
                    if (EKRequest.GetFormInt("PlatformId", 0) == 0)
                    {
                        return Json(new { code = 2, msg = "绑定平台不存在" });
                    }

                    var othersAccounts = bllDAL.GetList("where Account=@Account and  UserId<>@UserId and PlatformId=@PlatformId", new { Account = EKRequest.GetFormString("Account"), UserId = userId, PlatformId = EKRequest.GetFormInt("PlatformId") });//新增账号是否在别人账号下存在
                    var ownAccounts = bllDAL.GetList("where Account=@Account and  UserId=@UserId and PlatformId=@PlatformId", new { Account = EKRequest.GetFormString("Account"), UserId = userId, PlatformId = EKRequest.GetFormInt("PlatformId") });//新增账号是否在自己账号下存在;
                    if (othersAccounts.Count > 0 || ownAccounts.Count > 0)
                    {
                        return Json(new { code = 3, msg = "该账号已被绑定" });
                    }

                    // New accounts start in Verify, with UserId from the session and CreateTime
                    // set to now.
                    BuyAccountModel model = new BuyAccountModel()
                    {
                        UserId = userId,
                        Account = EKRequest.GetFormString("Account"),
                        PlatformId = EKRequest.GetFormInt("PlatformId"),
                        Sex = (BuyAccountModel.EnumSex)EKRequest.GetFormInt("Sex"),
                        Ages = (BuyAccountModel.EnumAges)EKRequest.GetFormInt("Ages"),
                        AccountLevel = EKRequest.GetFormInt("AccountLevel"),
                        GoodsName = EKRequest.GetFormString("GoodsName"),
                        GoodsTel = EKRequest.GetFormString("GoodsTel"),
                        GoodsProvince = EKRequest.GetFormString("GoodsProvince"),
                        GoodsCity = EKRequest.GetFormString("GoodsCity"),
                        GoodsArea = EKRequest.GetFormString("GoodsArea"),
                        GoodsAddress = EKRequest.GetFormString("GoodsAddress"),
                        State = BuyAccountModel.EnumState.Verify,
                        CreateTime = DateTime.Now.ToDateFormat(),
                    };
                    //附加信息  
                    List<AttachmentModel> listAttach = new List<AttachmentModel>();
                    // The same platform rules as in the edit branch apply, but GetAttachModel gets
                    // no Id because the account does not exist yet.
                    if (TaskPlatformDal.GetPlatformCallKey(EKRequest.GetFormInt("PlatformId")) == TaskPlatformModel.PlatformType.TaoBao.ToString())
                    {
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbUserInfo, EKRequest.GetFormString("TbUserInfo")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbEvaluate, EKRequest.GetFormString("TbEvaluate")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbTaoQi, EKRequest.GetFormString("TbTaoQi")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbAlipayAuthentic, EKRequest.GetFormString("TbAlipayAuthentic")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.TbHuaBei, EKRequest.GetFormString("TbHuaBei")));
                    }
                    if (TaskPlatformDal.GetPlatformCallKey(EKRequest.GetFormInt("PlatformId")) == TaskPlatformModel.PlatformType.Jd.ToString())
                    {
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.JdUserInfo, EKRequest.GetFormString("JdUserInfo")));
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.JdVipScore, EKRequest.GetFormString("JdVipScore")));
                    }
                    if (TaskPlatformDal.GetPlatformCallKey(EKRequest.GetFormInt("PlatformId")) == TaskPlatformModel.PlatformType.Pdd.ToString())
                    {
                        listAttach.Add(bllDAL.GetAttachModel(AttachmentOption.EnumFieldOpt.PddUserInfo, EKRequest.GetFormString("PddUserInfo")));
                    }

                    // The reply passes on InsertBuyAccount's own code and message.
                    var msg = bllDAL.InsertBuyAccount(model, listAttach);
                    return Json(new { code = msg.Code, msg = msg.Message });
                    #endregion
                }
            }

            // Requests that are not Ajax fall through to this reply with code 1.
            return Json(new { msg = "参数错误", code = 1 });
        }

        /// <summary>
        /// 示例图片
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles = "Shokey")]
        [HttpGet]
        public JsonResult GetExample()
        {
            // opt, plat and channelId are passed straight to SysConfigDal.GetValue. The stored
            // string goes back as html, and AllowGet lets it be fetched with GET.
            int channelId = EKRequest.GetQueryInt("channelId");
            int plat = EKRequest.GetQueryInt("plat");
            string opt = EKRequest.GetQueryString("opt");

            SysConfigDal sdal = new SysConfigDal();
            string value = sdal.GetValue(opt, plat, channelId);


            return Json(new { code = 0, msg = "完成", html = value }, JsonRequestBehavior.AllowGet);
        }
        #endregion

        #region 提现账号接口
        /// <summary>
        /// 获取列表
        /// </summary>
        /// <returns></returns>
        public JsonResult GetWithdrawAccList()
        {
            // Builds the same user-limited WHERE and checked ORDER BY as GetBuyAccountList, but
            // sorts by Id desc by default and has no platform filter.
            string where = "";
            where += " where UserId=" + userId;
            string order = "Id desc";
            if (!string.IsNullOrEmpty(Request.QueryString["field"]) && Regex.IsMatch(Request.QueryString["field"], "^[A-Za-z0-9_]+$"))
                order = Request.QueryString["field"] + " " + (Request.QueryString["order"] == "ascending" ? "asc" : "desc");

            var list = new WithdrawAccountDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), where, order);
            int count = new WithdrawAccountDal().Count(where);

            // BankName is sent as the enum's name, and CreateTime is cut down to the date part.
            var result = list.Select(
                x => new
                {
                    Id = x.Id,
                    UserId = x.UserId,
                    RealName = x.RealName,
                    BankName = x.BankName.ToString(),
                    BankAccount = x.BankAccount,
                    ZfbAccount = x.ZfbAccount,
                    WxAccount = x.WxAccount,
                    Refuse = x.Refuse,
                    State = x.State.ToString(),
                    CreateTime = Convert.ToDateTime(x.CreateTime).ToString("yyyy-MM-dd")
                }).ToList();
            return Json(new
            {
                code = 0,
                msg = "加载完成",
                count = count,
                list = result
            }, JsonRequestBehavior.AllowGet);
        }

        /// <summary>
        /// 新增编辑银行账户
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        [HttpPost]
        public JsonResult WithdrawAccEdit(FormCollection form)
        {
            WithdrawAccountDal bllDAL = new WithdrawAccountDal();

            if (Request.IsAjaxRequest())
            {
                // Edits load the stored record first. A missing record, or one owned by another
                // user, returns "非法操作" with code 1.
                if (EKRequest.GetFormInt("Id", 0) != 0)//修改
                {
                    var model = bllDAL.GetModel(EKRequest.GetFormInt("Id", 0));
                    if (model == null || model.UserId != userId)
                    {
                        return Json(new { msg = "非法操作", code = 1 });
                    }
                    model.RealName = EKRequest.GetFormString("RealName");
                    model.BankAccount = EKRequest.GetFormString("BankAccount");
                    // BankName is taken from the form only when a bank account number is given.
                    // Otherwise an edit keeps the stored bank, and a new record keeps the enum
                    // default.
                    if (model.BankAccount != "")
                    {
                        model.BankName = (WithdrawAccountModel.EnumBankName)EKRequest.GetFormInt("BankName");
                    }
                    model.ZfbAccount = EKRequest.GetFormString("ZfbAccount");
                    model.WxAccount = EKRequest.GetFormString("WxAccount");

                    // Every edit sends the record back to Verify and resets CreateTime to now.
                    model.State = WithdrawAccountModel.EnumState.Verify;
                    model.CreateTime = DateTime.Now.ToDateFormat();

                    if (bllDAL.Update(model))
                    {
                        return Json(new { msg = "修改成功", code = 0 });
                    }
                    return Json(new { msg = "修改失败", code = 2 });


                }
                else//新增
                {
                    // Each user may hold only one withdrawal record. If one exists, the user is
                    // told to edit it instead, with code 1.
                    if (bllDAL.GetList(new { UserId = userId }).Count > 0)
                    {
                        return Json(new { msg = "绑定失败，请修改原有记录后提交", code = 1 });
                    }

                    WithdrawAccountModel model = new WithdrawAccountModel();
                    model.UserId = userId;
                    model.RealName = EKRequest.GetFormString("RealName");
                    model.BankAccount = EKRequest.GetFormString("BankAccount");
                    if (model.BankAccount != "")

                    {
                        model.BankName = (WithdrawAccountModel.EnumBankName)EKRequest.GetFormInt("BankName");
                    }
                    model.ZfbAccount = EKRequest.GetFormString("ZfbAccount");
                    model.WxAccount = EKRequest.GetFormString("WxAccount");
                    model.State = WithdrawAccountModel.EnumState.Verify;
                    model.CreateTime = DateTime.Now.ToDateFormat();

                    // At least one of the Zfb, bank or Wx accounts must be non-blank after
                    // trimming. For example, three strings of spaces are refused with code 2.
                    if (model.ZfbAccount.Trim() == "" && model.BankAccount.Trim() == "" && model.WxAccount.Trim() == "")
                    {
                        return Json(new { msg = "至少填写一个账户信息", code = 2 });
                    }
                    // Insert succeeds when it returns a value above 0. The codes are 0 for added,
                    // 1 for an existing record, 2 for no account given, 3 for a failed insert, and
                    // 4 below for non-Ajax requests.
                    if (bllDAL.Insert(model) > 0)
                    {
                        return Json(new { msg = "添加成功", code = 0 });
                    }
                    return Json(new { msg = "添加失败", code = 3 });

                }
            }

            return Json(new { msg = "参数错误", code = 4 });
        }

        #endregion
    }
}
