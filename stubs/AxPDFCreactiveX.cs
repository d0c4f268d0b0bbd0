// Stand-in for the ActiveX wrapper AxPDFCreactiveX. Under Mono an AxHost is never created, so this is
// a plain Control: it shows the open document's objects as a list, each with its attribute values,
// and a click on one selects it in the document.
using System.Drawing;
using System.Windows.Forms;
using ACPDFCREACTIVEX;

namespace AxACPDFCREACTIVEX
{
    public class AxPDFCreactiveX : Control
    {
        private readonly PDFCreactiveX fOcx = new PDFCreactiveX();
        private readonly ListBox fList = new ListBox();

        public AxPDFCreactiveX()
        {
            fList.Dock = DockStyle.Fill;
            fList.DrawMode = DrawMode.OwnerDrawVariable;
            fList.IntegralHeight = false;
            fList.MeasureItem += fList_MeasureItem;
            fList.DrawItem += fList_DrawItem;
            fList.SelectedIndexChanged += delegate { fOcx.SelectedObject = fList.SelectedItem; };
            Controls.Add(fList);
            fOcx.DocumentOpened += delegate
            {
                fList.Items.Clear();
                foreach (acObject lObject in fOcx.Objects)
                    fList.Items.Add(lObject);
            };
            fOcx.ObjectRefresh += delegate { fList.Invalidate(); };
        }

        /// <summary>
        /// The control's PDFCreactiveX, as an AxHost hands out its ActiveX object.
        /// </summary>
        public object GetOcx()
        {
            return fOcx;
        }

        private void fList_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = (((acObject)fList.Items[e.Index]).Attributes.Count + 1) * fList.Font.Height + 4;
        }

        private void fList_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index < 0)
                return;
            e.DrawBackground();
            acObject lObject = (acObject)fList.Items[e.Index];
            Brush lBrush = new SolidBrush(e.ForeColor);
            float lTop = e.Bounds.Top + 2;
            using (Font lBold = new Font(fList.Font, FontStyle.Bold))
                e.Graphics.DrawString(lObject.Name, lBold, lBrush, e.Bounds.Left, lTop);
            foreach (acAttribute lAttribute in lObject.Attributes)
            {
                lTop += fList.Font.Height;
                e.Graphics.DrawString("    " + lAttribute.Name + " = " + lAttribute.Value, fList.Font, lBrush, e.Bounds.Left, lTop);
            }
            lBrush.Dispose();
        }
    }
}
