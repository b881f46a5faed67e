/*
 * Fetches a product page with HtmlAgilityPack and reads its title, main picture and price through
 * XPath expressions, one set for each shop platform, all passed to Collect. A page that cannot be
 * loaded or has no title yields null. A missing picture or price gives an empty URL or a price of
 * zero.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using CYMETIX.Model;
using HtmlAgilityPack;

namespace CYMETIX.DAL
{
    /// <summary>
    /// 商品采集：取商品页，按各平台的页面结构读标题、主图和价格；取不到页面或标题时为 null
    /// </summary>
    public class CollectorProdDal
    {
        public CollectorProdModel GetTaoBaoModel(string url)
        {
            return Collect(url, "//h3[contains(@class,'tb-main-title')]", "//img[@id='J_ImgBooth']", "//em[contains(@class,'tb-rmb-num')]");
        }

        public CollectorProdModel GetTmallModel(string url)
        {
            return Collect(url, "//div[contains(@class,'tb-detail-hd')]/h1", "//img[@id='J_ImgBooth']", "//span[contains(@class,'tm-price')]");
        }

        public CollectorProdModel GetJdModel(string url)
        {
            return Collect(url, "//div[contains(@class,'sku-name')]", "//img[@id='spec-img']", "//span[contains(@class,'price')]");
        }

        private static CollectorProdModel Collect(string url, string titlePath, string picPath, string pricePath)
        {
            HtmlDocument doc;
            try
            {
                // Any load failure, such as a network error or a bad URL, is caught and turned
                // into null.
                doc = new HtmlWeb().Load(url);
            }
            catch (Exception)
            {
                return null;
            }
            var title = doc.DocumentNode.SelectSingleNode(titlePath);
            if (title == null)
                return null;
            var pic = doc.DocumentNode.SelectSingleNode(picPath);
            var price = doc.DocumentNode.SelectSingleNode(pricePath);
            // Picture attributes are tried in the order data-origin, data-src, src, and the first
            // non-empty one wins.
            var picUrl = pic == null ? "" : new[] { "data-origin", "data-src", "src" }.Select(a => pic.GetAttributeValue(a, "")).FirstOrDefault(v => v != "") ?? "";
            decimal unitPrice;
            // The first number in the price text is taken, so "39.90-59.90" gives 39.90; no match
            // leaves unitPrice at 0.
            decimal.TryParse(price == null ? "" : Regex.Match(price.InnerText, @"\d+(\.\d+)?").Value, out unitPrice);
            return new CollectorProdModel
            {
                GoodsName = HtmlEntity.DeEntitize(title.GetAttributeValue("data-title", title.InnerText)).Trim(),
                GoodsPic = picUrl.StartsWith("//") ? "https:" + picUrl : picUrl,
                UnitPrice = unitPrice
            };
        }
    }
}
