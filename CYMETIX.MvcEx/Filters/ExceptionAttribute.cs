using CYMETIX.Model;
using log4net;
using System;
using System.Linq;
using System.Text;
using System.Web.Mvc;

namespace CYMETIX.MvcEx.Filters
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = true)]
    public class ExceptionAttribute : FilterAttribute, IExceptionFilter
    {
        private static readonly ILog logger = LogManager.GetLogger("JobLogAppender");
        public virtual void OnException(ExceptionContext filterContext)
        {
            bool isbusiness = false;
            // Only the exact type counts; subclasses of CymetixException are logged as
            // unexpected.
            if (filterContext.Exception.GetType()==typeof(CymetixException))
            {
                isbusiness = true; 
            }
            // A fresh Guid in the key keeps Data.Add from throwing on a duplicate key if the same
            // exception passes through more than once.
            filterContext.Exception.Data.Add("Web系统" + Guid.NewGuid(), "未定义的全局异常处理");            
            // Marking it handled stops ASP.NET from rendering its own error page; the cleared
            // response is sent with status 500.
            filterContext.ExceptionHandled = true;
            filterContext.HttpContext.Response.Clear();
            filterContext.Result = new HttpStatusCodeResult(500);

            if (!isbusiness)
            {
                logger.Error(filterContext.Exception);
                StringBuilder msgText = new StringBuilder();
                msgText.Append(filterContext.Exception.Source);
                msgText.Append(filterContext.Exception.Message);
                msgText.Append(filterContext.Exception.StackTrace);
                logger.Error(msgText.ToString());
            }
        }


    }
}
