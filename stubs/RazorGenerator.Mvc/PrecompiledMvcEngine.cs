// Stand-in for RazorGenerator.Mvc (not served by any registry here): a view engine that serves the views
// compiled ahead of time (classes carrying PageVirtualPathAttribute) by their virtual path. Views without a
// precompiled class are left to the Razor engine registered after this one.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using System.Web.WebPages;

namespace RazorGenerator.Mvc
{
    public class PrecompiledMvcEngine : VirtualPathProviderViewEngine
    {
        private readonly Dictionary<string, Type> _mappings;

        public PrecompiledMvcEngine(Assembly assembly)
        {
            _mappings = assembly.GetTypes()
                .Where(t => typeof(WebPageRenderingBase).IsAssignableFrom(t) && !t.IsAbstract)
                .SelectMany(t => t.GetCustomAttributes(typeof(PageVirtualPathAttribute), false).Cast<PageVirtualPathAttribute>()
                    .Select(a => new { a.VirtualPath, Type = t }))
                .GroupBy(m => m.VirtualPath, StringComparer.OrdinalIgnoreCase)
                .ToDictionary(g => g.Key, g => g.First().Type, StringComparer.OrdinalIgnoreCase);

            AreaViewLocationFormats = new[] { "~/Areas/{2}/Views/{1}/{0}.cshtml", "~/Areas/{2}/Views/Shared/{0}.cshtml" };
            AreaMasterLocationFormats = AreaViewLocationFormats;
            AreaPartialViewLocationFormats = AreaViewLocationFormats;
            ViewLocationFormats = new[] { "~/Views/{1}/{0}.cshtml", "~/Views/Shared/{0}.cshtml" };
            MasterLocationFormats = ViewLocationFormats;
            PartialViewLocationFormats = ViewLocationFormats;
            FileExtensions = new[] { "cshtml" };
        }

        protected override bool FileExists(ControllerContext controllerContext, string virtualPath)
        {
            return _mappings.ContainsKey(virtualPath);
        }

        protected override IView CreatePartialView(ControllerContext controllerContext, string partialPath)
        {
            return new PrecompiledMvcView(partialPath, null, _mappings[partialPath], false);
        }

        protected override IView CreateView(ControllerContext controllerContext, string viewPath, string masterPath)
        {
            return new PrecompiledMvcView(viewPath, masterPath, _mappings[viewPath], true);
        }
    }

    public class PrecompiledMvcView : IView
    {
        private readonly string _virtualPath, _masterPath;
        private readonly Type _type;
        private readonly bool _runViewStart;

        public PrecompiledMvcView(string virtualPath, string masterPath, Type type, bool runViewStart)
        {
            _virtualPath = virtualPath;
            _masterPath = masterPath;
            _type = type;
            _runViewStart = runViewStart;
        }

        public void Render(ViewContext viewContext, TextWriter writer)
        {
            var page = (WebViewPage)Activator.CreateInstance(_type);
            page.VirtualPath = _virtualPath;
            if (!string.IsNullOrEmpty(_masterPath)) page.Layout = _masterPath;
            page.ViewContext = viewContext;
            page.ViewData = viewContext.ViewData;
            page.InitHelpers();
            var startPage = _runViewStart ? StartPage.GetStartPage(page, "_ViewStart", new[] { "cshtml" }) : null;
            page.ExecutePageHierarchy(new WebPageContext(viewContext.HttpContext, null, null), writer, startPage);
        }
    }
}
