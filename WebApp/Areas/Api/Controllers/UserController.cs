/*
 * Lets a signed-in user change their account settings over AJAX POST: profile fields, binding or
 * unbinding a mobile number, the login password and the security password. It also returns a paged
 * list of spread records. Each POST action first requires an AJAX request and a positive userId,
 * then loads the user's row through the shared dal field. It then runs its checks in a fixed
 * order, each failure returning early with its own code, and finally saves the whole model with
 * Update. The mobile and security-password actions consume the session's picture code before any
 * SMS or password check.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using CYMETIX.Model;
using CYMETIX.DAL;
using CYMETIX.MvcEx;
using CYMETIX.Core;
using CYMETIX.Core.Common;
using WebApp.Controllers;

namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// Both roles may call these actions; GetSpreadList adds its own FormAuthorize that names only
    /// Shokey.
    /// </summary>
    [FormAuthorize(Roles = "Shokey,Business")]
    public class UserController : BaseController
    {
        /// <summary>
        /// MVC builds a new controller for each request, so this DAL instance is not shared between
        /// requests.
        /// </summary>
        UserInfoDal dal = new UserInfoDal();
        [HttpPost]
        public JsonResult UpdataInfo(FormCollection form)
        {
            // IsAjaxRequest looks for the X-Requested-With header, so a plain form post gets the
            // parameter-error reply and changes nothing.
            if (Request.IsAjaxRequest())
            {
                if (userId > 0)
                {
                    // The row is read by the signed-in userId only; no id from the form is used,
                    // so a user can edit only their own record.
                    UserInfoModel userInfo = dal.GetModel(userId);
                    // Email, QQ and HeadPic are all replaced by the posted values with no format
                    // or length check.
                    userInfo.Email = EKRequest.GetFormString("Email");
                    userInfo.QQ = EKRequest.GetFormString("QQ");
                    userInfo.HeadPic = EKRequest.GetFormString("HeadPic");
                    // This reply uses Message and IsSuccess rather than the msg and code pair used
                    // by the other actions.
                    if (dal.Update(userInfo))
                    {
                        return Json(new { Message = "保存成功", IsSuccess = true });
                    }
                    else
                    {
                        return Json(new { Message = "保存失败", IsSuccess = false });
                    }
                }
                else
                {
                    return Json(new { Message = "您还未登录", IsSuccess = false });
                }
            }
            else
            {
                return Json(new { Message = "参数错误", IsSuccess = false });
            }
        }
        [HttpPost]
        public JsonResult UnBindMobile(FormCollection form)
        {
            if (Request.IsAjaxRequest())
            {
                if (userId > 0)
                {
                    MobileCodeDal mobiledal = new MobileCodeDal();
                    UserInfoModel userInfo = dal.GetModel(userId);
                    string smsCode = EKRequest.GetFormString("smsCode");
                    string passWord = EKRequest.GetFormString("passWord");
                    string picCode = EKRequest.GetFormString("picCode");
                    if (string.IsNullOrEmpty(picCode))
                    {
                        return Json(new { msg = "请输入图形验证码", code = 2 });
                    }
                    else
                    {
                        // The comparison ignores case through ToLower on both sides; a missing
                        // session value fails just like a wrong one.
                        if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != picCode.ToLower())
                        {
                            return Json(new { msg = "图形验证码不正确", code = 2 });
                        }
                        // The code is removed as soon as it matches, so it works once. A later SMS
                        // or password failure still uses it up, and the client must fetch a new
                        // picture before retrying.
                        Session.Remove("ValidateCode");
                    }
                    // The SMS code is checked against the number currently bound to the account,
                    // which is the one being removed.
                    if (!mobiledal.CheckSmsCode(userInfo.Mobile, smsCode))
                    {
                        return Json(new { msg = "短信验证码不正确", code = 3 });
                    }
                    // The login password is compared as the MD5 hash of the trimmed input, so
                    // leading or trailing spaces typed by the user do not matter.
                    if (userInfo.PassWord != MD5Encode.GetMd5Hash(passWord.Trim()))
                    {
                        return Json(new { msg = "登录密码不正确", code = 4 });
                    }
                    // Unbinding stores an empty string, not null.
                    userInfo.Mobile = string.Empty;
                    if (dal.Update(userInfo))
                    {
                        return Json(new { msg = "解绑手机成功", code = 0 });
                    }
                    else
                    {
                        return Json(new { msg = "解绑手机失败", code = 5 });
                    }
                }
                else
                {
                    return Json(new { msg = "您还未登录", code = 6 });
                }
            }
            else
            {
                return Json(new { msg = "参数错误", code = 7 });
            }
        }

        [HttpPost]
        public JsonResult BindMobile(FormCollection form)
        {
            if (Request.IsAjaxRequest())
            {
                if (userId > 0)
                {
                    MobileCodeDal mobiledal = new MobileCodeDal();
                    UserInfoModel userInfo = dal.GetModel(userId);
                    string smsCode = EKRequest.GetFormString("smsCode");
                    string mobile = EKRequest.GetFormString("mobile");
                    string passWord = EKRequest.GetFormString("passWord");
                    string picCode = EKRequest.GetFormString("picCode");
                    // A non-null result means another login already uses this number. This runs
                    // before the picture-code check, so a taken number returns code 1 without
                    // consuming the session code.
                    object mobileOwner = dal.GetMobileLogin(mobile);
                    if (mobileOwner != null)
                    {
                        return Json(new { msg = "手机号已存在", code = 1 });
                    }
                    if (string.IsNullOrEmpty(picCode))
                    {
                        return Json(new { msg = "请输入图形验证码", code = 2 });
                    }
                    else
                    {
                        if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != picCode.ToLower())
                        {
                            return Json(new { msg = "图形验证码不正确", code = 2 });
                        }
                        Session.Remove("ValidateCode");
                    }
                    // Unlike UnBindMobile, the SMS code is checked against the new number being
                    // bound.
                    if (!mobiledal.CheckSmsCode(mobile, smsCode))
                    {
                        return Json(new { msg = "短信验证码不正确", code = 3 });
                    }
                    if (userInfo.PassWord != MD5Encode.GetMd5Hash(passWord.Trim()))
                    {
                        return Json(new { msg = "登录密码不正确", code = 4 });
                    }
                    // The new number is saved only after the picture, SMS and password checks all
                    // pass.
                    userInfo.Mobile = mobile;
                    if (dal.Update(userInfo))
                    {
                        return Json(new { msg = "绑定手机成功", code = 0 });
                    }
                    else
                    {
                        return Json(new { msg = "绑定手机失败", code = 5 });
                    }
                }
                else
                {
                    return Json(new { msg = "您还未登录", code = 6 });
                }
            }
            else
            {
                return Json(new { msg = "参数错误", code = 7 });
            }
        }

        [HttpPost]
        public JsonResult SetPwd(FormCollection form)
        {
            if (Request.IsAjaxRequest())
            {
                if (userId > 0)
                {
                    UserInfoModel userInfo = dal.GetModel(userId);
                    string PassWordOld = EKRequest.GetFormString("passWord");
                    string PassWord = EKRequest.GetFormString("passWordNew");
                    // A blank or whitespace-only new password returns code 1 before the old
                    // password is checked.
                    if (string.IsNullOrEmpty(PassWord.Trim()))
                    {
                        return Json(new { msg = "新密码不能为空", code = 1 });
                    }
                    // The old password is hashed the same way as at bind time: trimmed, then MD5.
                    if (userInfo.PassWord != MD5Encode.GetMd5Hash(PassWordOld.Trim()))
                    {
                        return Json(new { msg = "原登录密码不正确", code = 2 });
                    }
                    // The stored hash is of the trimmed value, so later comparisons that trim
                    // their input still match.
                    userInfo.PassWord = MD5Encode.GetMd5Hash(PassWord.Trim());
                    if (dal.Update(userInfo))
                    {
                        return Json(new { msg = "登录密码修改成功", code = 0 });
                    }
                    else
                    {
                        return Json(new { msg = "登录密码修改失败", code = 3 });
                    }
                }
                else
                {
                    return Json(new { msg = "您还未登录", code = 6 });
                }
            }
            else
            {
                return Json(new { msg = "参数错误", code = 7 });
            }
        }

        [HttpPost]
        public JsonResult SetScPwd(FormCollection form)
        {
            if (Request.IsAjaxRequest())
            {
                if (userId > 0)
                {
                    MobileCodeDal mobiledal = new MobileCodeDal();
                    UserInfoModel userInfo = dal.GetModel(userId);
                    string smsCode = EKRequest.GetFormString("smsCode");
                    string privatePassWord = EKRequest.GetFormString("privatePassWord");
                    string picCode = EKRequest.GetFormString("picCode");
                    // This action needs no current password; the picture code and the SMS code
                    // sent to the bound mobile are its only checks.
                    if (string.IsNullOrEmpty(picCode))
                    {
                        return Json(new { msg = "请输入图形验证码", code = 2 });
                    }
                    else
                    {
                        if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != picCode.ToLower())
                        {
                            return Json(new { msg = "图形验证码不正确", code = 2 });
                        }
                        Session.Remove("ValidateCode");
                    }
                    // This check comes after the picture code is removed, so an empty security
                    // password still uses up the picture code.
                    if (string.IsNullOrEmpty(privatePassWord.Trim()))
                    {
                        return Json(new { msg = "安全密码不能为空", code = 3 });
                    }
                    // Comparing the two hashes keeps the security password from equalling the
                    // login password. This returns code 4, the same code as a wrong SMS code
                    // below, so only msg tells the two apart.
                    if (userInfo.PassWord == MD5Encode.GetMd5Hash(privatePassWord.Trim()))
                    {
                        return Json(new { msg = "安全密码不能与登录密码相同", code = 4 });
                    }
                    if (!mobiledal.CheckSmsCode(userInfo.Mobile, smsCode))
                    {
                        return Json(new { msg = "短信验证码不正确", code = 4 });
                    }
                    // The security password is saved as the MD5 hash of its trimmed value, the
                    // same form used for the login password.
                    userInfo.PrivatePassWord = MD5Encode.GetMd5Hash(privatePassWord.Trim());
                    if (dal.Update(userInfo))
                    {
                        return Json(new { msg = "安全密码设置成功", code = 0 });
                    }
                    else
                    {
                        return Json(new { msg = "安全密码设置失败", code = 5 });
                    }
                }
                else
                {
                    return Json(new { msg = "您还未登录", code = 6 });
                }
            }
            else
            {
                return Json(new { msg = "参数错误", code = 7 });
            }
        }

        #region 用户成员列表
        /// <summary>
        /// 用户成员列表
        /// </summary>
        /// <returns></returns>
        [FormAuthorize(Roles = "Shokey")]
        public JsonResult GetSpreadList()
        {
            int totalCount = 0;
            // The filter is passed as a SQL fragment with an @UserId parameter, so only rows of
            // the current user are paged. The page and limit values default to 1 and 10. Rows come
            // newest first by CreateTime, and totalCount receives the full match count.
            var spreadList = new SpreadDal().GetListPage(EKRequest.GetQueryInt("page", 1), EKRequest.GetQueryInt("limit", 10), "and UserId=@UserId", "CreateTime Desc", out totalCount, new { UserId = userId }).Select(item => new {
                item.Id,
                item.UserId,
                item.SpreadUserId,
                CreateTime = Convert.ToDateTime(item.CreateTime).ToString("yyyy-MM-dd HH:mm:ss"),
                item.SpreadUserName
            }).ToList();
            // The reply follows the code/msg/count/list shape of the other list endpoints.
            // AllowGet lets this GET action return JSON.
            return Json(new
            {
                code = 0,
                msg = "加载完成",
                count = totalCount,
                list = spreadList
            }, JsonRequestBehavior.AllowGet);
        }
        #endregion
    }
}
