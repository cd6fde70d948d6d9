/*
 * Serves a stored picture as the raw response. Page_Load reads CompanyCode, Type and ID from the
 * query string, finds the company database through the main one, and calls ShowImage only when all
 * three are usable. ShowImage loads the Picture of the matching Article or PaymentType row.
 * WriteContentType then checks its leading bytes with startsWith to set the content type before
 * the bytes are written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DorneTia;
using ValleBex;

namespace Web
{
    public class Image : System.Web.UI.Page
    {
        public enum eImageType
        {
            NotDefined = 0,
            Article = 1,
            PaymentType = 2
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            eImageType imageType = eImageType.NotDefined;
            string code = "";
            int id = 0;

            code = this.Request.QueryString["CompanyCode"];
            // A failed parse leaves NotDefined, which the guard below rejects; numeric text parses
            // too, so an undefined number such as 7 passes the guard but matches no case in
            // ShowImage.
            Enum.TryParse(this.Request.QueryString["Type"], out imageType);
            // A missing or non-numeric ID leaves id at 0, which fails the id > 0 check.
            Int32.TryParse(this.Request.QueryString["ID"], out id);

            ValleBex.ValleBexDataContext MainDatabase = new ValleBex.ValleBexDataContext(DatabaseTools.GetDatabaseConnectionString());
            DorneTiaDataContext CompanyDatabase = Global.GetDatabaseFromCompanyCode(MainDatabase, code);

            if (CompanyDatabase != null && imageType != eImageType.NotDefined && id > 0)
            { 
                this.ShowImage(CompanyDatabase, imageType, id);
            }
        }
        private void ShowImage(DorneTia.DorneTiaDataContext CompanyDatabase, eImageType imageType, int id)
        {
            byte[] image = null;

            switch (imageType)
            {
                case (eImageType.Article):
                    // SingleOrDefault yields null when no row has this ID and throws if more than
                    // one row does.
                    DorneTia.Article article = CompanyDatabase.Articles.Where(a => a.ID == id).SingleOrDefault();

                    if (article != null && article.Picture != null)
                    {
                        image = article.Picture.ToArray();
                    }
                    break;
                case (eImageType.PaymentType):
                    DorneTia.PaymentType paymentType = CompanyDatabase.PaymentTypes.Where(pt => pt.ID == id).SingleOrDefault();

                    if (paymentType != null && paymentType.Picture != null)
                    {
                        image = paymentType.Picture.ToArray();
                    }
                    break;
            }
            // A missing row, a null Picture or a type that matched no case leaves image null, and
            // then nothing is written.
            if (image != null)
            {
                this.WriteContentType(image);
                Response.BinaryWrite(image);
            }
        }
        private bool startsWith(byte[] content, params byte[] compare)
        {

            // Content shorter than the pattern can't match it; an empty pattern always matches.
            if (content.Length >= compare.Length)
            {
                for (int i = 0; i < compare.Length; i++)
                {

                    if (content[i] != compare[i])
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }

        private void WriteContentType(byte[] content)
        {
            string type = "";

            // A later match would overwrite type, but no two patterns share a first byte, so at
            // most one of these checks sets it.
            if (startsWith(content, new byte[] { 0x42, 0x4D }))
            {
                type = "BMP";
            }

            if (startsWith(content, new byte[] { 0x47, 0x49, 0x46 }))
            {
                type = "GIF";
            }

            if (startsWith(content, new byte[] { 137, 80, 78, 71 }))
            {
                type = "PNG";
            }

            if (startsWith(content, new byte[] { 0x49, 0x49, 42 }) || startsWith(content, new byte[] { 0x4D, 0x4D, 42 }))
            {
                type = "TIFF";
            }

            if (startsWith(content, new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }) || startsWith(content, new byte[] { 0xFF, 0xD8, 0xFF, 0xE1 }))
            {
                type = "JPEG";
            }

            // With no match the content type is left as it was; a match sends the label exactly as
            // written, e.g. "image/PNG".
            if (!String.IsNullOrEmpty(type))
            {
                Response.ContentType = "image/" + type;
            }
        }
    }
}
