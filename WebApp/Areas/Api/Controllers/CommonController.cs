/*
 * Serves shared endpoints for file upload, area lists for cascading selects, and SMS
 * verification-code requests. UploadImg checks size and extension, then stores the file in an OSS
 * bucket or under the site's /Upload folder, depending on the "upload_type" setting. It returns
 * the resulting URL or site path. The SMS actions compare a posted image captcha with
 * Session["ValidateCode"], which an earlier request must have set, before asking MobileCodeDal for
 * a code. They then read Code and Msg from its result by reflection.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.IO;
using CYMETIX.Core.Common;
using CYMETIX.DAL;
using CYMETIX.Model;

namespace WebApp.Areas.Api.Controllers
{
    /// <summary>
    /// 公共控制器类
    /// </summary>
    public class CommonController : Controller
    {
        /// <summary>
        /// 文件上传
        /// </summary>
        /// <returns></returns>
        [HttpPost, AllowAnonymous]
        public ActionResult UploadImg()
        {

            try
            {
                // The limit is in bytes: 5,000,000 bytes is about 4.77 MiB. The test is strictly
                // greater-than, so a file of exactly 5,000,000 bytes passes.
                long maxsize = 5000000;
                // Only the first posted file is used, and any further files in the request are
                // ignored.
                HttpPostedFileBase upfile = Request.Files.Count > 0 ? Request.Files[0] : null;
                var saveFolder = "system";
                // The optional SaveFile field names the sub-folder, which is the OSS key prefix or
                // the directory under /Upload; the default is "system".
                if (Request["SaveFile"] != null)
                {
                    saveFolder = Request["SaveFile"];
                }
                if (upfile == null)
                {
                    return Json(new { message = "请选择文件", error = 1 });
                }


                // The extension is lower-cased, so "PHOTO.JPG" yields ".jpg" and passes the list
                // below. A name with no extension yields an empty string and is rejected.
                string ext = Path.GetExtension(Path.GetFileName(upfile.FileName)).ToLower();
                if (upfile.InputStream == null || upfile.InputStream.Length > maxsize)
                {
                    return Json(new { message = "上传文件大小超过限制", error = 1 });
                }


                if (ext != ".gif" && ext != ".png" && ext != ".jpg" && ext != ".bmp" && ext != ".jpeg" && ext != ".mp4")
                {
                    return Json(new { message = "上传文件扩展名是不允许的扩展名", error = 1 });
                }
                string path = string.Empty;
                //如果存储方式选择了aliyun
                if (SysConfigsStatic.ConfigValue("upload_type", true) == "2")
                {
                    // Upload type "2" selects OSS storage. The bucket, key id, secret and endpoint
                    // are all read from configuration.
                    var bucketName = SysConfigsStatic.ConfigValue("upload_aliyun_bucket", true);
                    var accessKeyId = SysConfigsStatic.ConfigValue("upload_aliyun_keyid", true);
                    var accessKeySecret = SysConfigsStatic.ConfigValue("upload_aliyun_secretkey", true);
                    var serverName = SysConfigsStatic.ConfigValue("upload_aliyun_endpoint", true);
                    var client = new Aliyun.OSS.OssClient(serverName, accessKeyId, accessKeySecret);
                    // The key is the folder, a new GUID and the extension, such as
                    // "system/<guid>.png". Two uploads with the same file name therefore get
                    // distinct keys.
                    var key = saveFolder + "/" + Guid.NewGuid().ToString() + ext;
                    // The upload stream is copied into a byte buffer and wrapped in a
                    // MemoryStream, which the using block disposes after PutObject.
                    using (var fileStream = new MemoryStream(UpLoad.ConvertStreamToByteBuffer(upfile.InputStream)))
                    {
                        var meta = new Aliyun.OSS.ObjectMetadata()
                        {
                            ContentType = upfile.ContentType
                        };
                        client.PutObject(bucketName, key, fileStream, meta);
                        path = "http://" + bucketName + "." + SysConfigsStatic.ConfigValue("upload_aliyun_endpoint", true) + "/" + key;
                    }
                }
                else
                {
                    // Local files go under /Upload/<folder>/<yyyyMMdd>/, so each day's uploads get
                    // their own directory.
                    string relativeDir = "/Upload/" + saveFolder + "/" + DateTime.Now.ToString("yyyyMMdd") + "/";
                    // uploadRoot is the absolute /Upload directory with exactly one trailing
                    // separator. Appending the separator to both sides keeps a sibling such as
                    // UploadOld from matching the prefix.
                    string uploadRoot = Path.GetFullPath(Server.MapPath("/Upload/")).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                    string fullDir = Path.GetFullPath(Path.GetDirectoryName(Server.MapPath(relativeDir)));
                    // The target directory is resolved to an absolute path first. A SaveFile value
                    // with ".." that climbs out of /Upload then fails the prefix test and is
                    // refused.
                    if (!(fullDir + Path.DirectorySeparatorChar).StartsWith(uploadRoot, StringComparison.OrdinalIgnoreCase))
                    {
                        return Json(new { message = "上传目录不正确", error = 1 });
                    }
                    // CreateDirectory does nothing when the directory already exists.
                    Directory.CreateDirectory(fullDir);
                    // The path stays site-relative. It is both mapped to disk for SaveAs and
                    // returned to the client.
                    path = relativeDir + Guid.NewGuid().ToString() + ext;
                    upfile.SaveAs(Server.MapPath(path));
                }

                return Json(new { message = "成功", error = 0, url = path });
            }
            catch (Exception ex)
            {
                // Any exception, whether from configuration, OSS or disk, is returned as its
                // message with error 1.
                return Json(new { message = ex.Message, error = 1 });
            }


        }

        /// <summary>
        /// 获取省份api接口
        /// </summary>
        [HttpPost, AllowAnonymous]
        public JsonResult GetProvince()
        {
            // LevelType 1 selects the province entries from AreaList.
            var province = new AreaDictDal().AreaList.Where(a => a.LevelType == 1);
            return Json(new { Message = "成功", IsSuccess = true, Data = province });
        }

        /// <summary>
        /// 三级联动api接口
        /// </summary>
        [HttpPost]
        [AllowAnonymous]
        public ActionResult GetArea()
        {
            // upid is passed to GetArea unchanged, and its result is serialized as-is.
            int upid = EKRequest.GetFormInt("upid");

            AreaDictDal dal = new AreaDictDal();
            return Json(dal.GetArea(upid));
        }

        /// <summary>
        /// 通过短信Api获取模块验证码
        /// </summary>
        /// <returns></returns>
        [HttpPost, AllowAnonymous]
        public ActionResult GetSmsCode()
        {
            if (string.IsNullOrEmpty(EKRequest.GetFormString("mobile")))
            {
                return Json(new { msg = "请输入手机号！", code = 1 });
            }
            // Any special value other than "true" requires the image captcha.
            if (EKRequest.GetFormString("special") != "true")
            {
                string pic = EKRequest.GetFormString("picCode");
                if (string.IsNullOrEmpty(pic))
                {
                    return Json(new { msg = "请输入图形验证码！", code = 1 });
                }
                // The comparison ignores case, so "aB3d" matches "AB3D". A session with no stored
                // captcha fails the check.
                if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != pic.ToLower())
                {
                    return Json(new { msg = "图形验证码不正确！", code = 1 });
                }
            }
            var res = new MobileCodeDal().GetSmsCode(EKRequest.GetFormString("mobile"));
            // The result is read by reflection, so it must expose Code and Msg properties. A
            // missing property or a null value throws here.
            var code = res.GetType().GetProperty("Code").GetValue(res).ToString();
            var message = res.GetType().GetProperty("Msg").GetValue(res).ToString();
            return Json(new { msg = "短信接口：" + message, code = code });
        }

        /// <summary>
        /// 通过短信Api获取模块验证码
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [AllowAnonymous]
        public ActionResult GetSmsCoder()
        {
            // One MobileCodeDal instance serves both the check path and the send path.
            MobileCodeDal dal = new MobileCodeDal();
            //注册第三步进行的验证码验证
            if (!string.IsNullOrEmpty(EKRequest.GetFormString("tel")))
            {
                // A non-empty tel field turns this action into a check of a sent code.
                // Utils.CheckCode() supplies the value, and the integer state from CheckSmsCode is
                // returned as code.
                int state = dal.CheckSmsCode(Utils.CheckCode());
                return Json(new { msg = "请输入手机号！", code = state.ToString() });
            }
            // An empty specialRegister value requires the captcha, and any other value skips it.
            // GetSmsCode differs here, because it skips only on "true".
            if (EKRequest.GetFormString("specialRegister") == string.Empty)
            {
                string pic = EKRequest.GetFormString("picCode");
                if (string.IsNullOrEmpty(pic))
                {
                    return Json(new { msg = "请输入图形验证码！", code = 1 });
                }
                if (Session["ValidateCode"] == null || Session["ValidateCode"].ToString().ToLower() != pic.ToLower())
                {
                    return Json(new { msg = "图形验证码不正确！", code = 1 });
                }
            }
            // Unpacking the result works the same way as in GetSmsCode.
            var res = dal.GetSmsCode(EKRequest.GetFormString("mobile"));
            var code = res.GetType().GetProperty("Code").GetValue(res).ToString();
            var message = res.GetType().GetProperty("Msg").GetValue(res).ToString();
            return Json(new { msg = "短信接口：" + message, code = code });
        }

    }
}
