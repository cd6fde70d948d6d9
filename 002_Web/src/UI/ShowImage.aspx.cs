using System;
using System.Linq;
using System.Web;
using Web.MFiles;

namespace Web.UI
{
    /// <summary>
    /// The image that the image fields show and the image preview window opens
    /// (Path.HTTP.UI.ShowImageFile): the picture of the row of the type and ID given, a
    /// composition image of the article being edited (kept in session), or a box of the colour
    /// code given (type RGB, the colour pickers' swatch and the menu engineering bars).
    /// </summary>
    public partial class ShowImage : WebUIBaseDefinitions
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (CurrentSession == null || CurrentSession.UserAccount == null)
            {
                return;
            }

            string type = Request.QueryString["type"];
            if (type == "RGB")
            {
                WriteColorBox(Request.QueryString["colorcode"], Request.QueryString["width"], Request.QueryString["border"]);
                return;
            }

            int id;
            int.TryParse(Request.QueryString["id"], out id);
            System.Data.Linq.Binary picture = null;
            switch (type)
            {
                case "ArticlePicture":
                    picture = CompanyDatabase.Articles.Where(a => a.ID == id).Select(a => a.Picture).SingleOrDefault();
                    break;
                case "PaymentTypePicture":
                    picture = CompanyDatabase.PaymentTypes.Where(pt => pt.ID == id).Select(pt => pt.Picture).SingleOrDefault();
                    break;
                case "IdiomPicture":
                    picture = CompanyDatabase.Idioms.Where(i => i.ID == id).Select(i => i.Picture).SingleOrDefault();
                    break;
                case "ServiceZonePOSCompanyLogo":
                    picture = CompanyDatabase.ServiceZones.Where(sz => sz.ID == id).Select(sz => sz.POSCompanyLogo).SingleOrDefault();
                    break;
                case "ServiceZoneRetailCompanyLogo":
                    picture = CompanyDatabase.ServiceZones.Where(sz => sz.ID == id).Select(sz => sz.RetailCompanyLogo).SingleOrDefault();
                    break;
                case "ElectronicDocumentsConfigurationLogo":
                    picture = CompanyDatabase.ElectronicDocumentsConfigurations.Where(edc => edc.ID == id).Select(edc => edc.SAFEAccountLogo).SingleOrDefault();
                    break;
                case "CompositionImageSession":
                    var composition = Session[ArticleCompositionList.SESSION_NAME_ARTICLE_TEMPORARY_COMPOSITION] as ArticleCompositionList.cArticleComponents;
                    var image = composition != null ? composition.Images.FirstOrDefault(i => i.ID == id) : null;
                    picture = image != null ? image.Picture : null;
                    break;
            }

            if (picture != null)
            {
                byte[] content = picture.ToArray();
                Response.ContentType = GetImageContentType(content);
                Response.BinaryWrite(content);
            }
        }

        /// <summary>
        /// The content type that the image's first bytes name (BMP, GIF, PNG, JPEG), as
        /// application/octet-stream when none.
        /// </summary>
        private static string GetImageContentType(byte[] content)
        {
            Func<byte[], bool> startsWith = prefix => content.Length >= prefix.Length && prefix.Select((b, i) => content[i] == b).All(same => same);
            if (startsWith(new byte[] { 0x42, 0x4D })) return "image/bmp";
            if (startsWith(new byte[] { 0x47, 0x49, 0x46 })) return "image/gif";
            if (startsWith(new byte[] { 137, 80, 78, 71 })) return "image/png";
            if (startsWith(new byte[] { 0xFF, 0xD8, 0xFF })) return "image/jpeg";
            return "application/octet-stream";
        }

        /// <summary>
        /// A box of the colour (six hexadecimal digits), width pixels wide (16 when not given) and
        /// 16 high, with a border unless border is 0.
        /// </summary>
        private void WriteColorBox(string colorCode, string width, string border)
        {
            int boxWidth;
            if (!int.TryParse(width, out boxWidth) || boxWidth <= 0)
            {
                boxWidth = 16;
            }
            string color = System.Text.RegularExpressions.Regex.IsMatch(colorCode ?? "", "^[0-9A-Fa-f]{6}$") ? colorCode : "FFFFFF";
            Response.ContentType = "image/svg+xml";
            Response.Write(string.Format("<svg xmlns=\"http://www.w3.org/2000/svg\" width=\"{0}\" height=\"16\"><rect width=\"{0}\" height=\"16\" fill=\"#{1}\"{2}/></svg>",
                boxWidth, color, border == "0" ? "" : " stroke=\"#000000\""));
        }
    }
}
