// Stand-in for Topaz's SigPlusNET signature-pad control (assembly SigPlusNET, namespace Topaz),
// which is not served here. No tablet driver is present: TabletConnectQuery answers false, no
// points are captured, and GetSigImage gives a blank white image of the set size.
using System.Drawing;
using System.Windows.Forms;

namespace Topaz
{
    public class SigPlusNET : Control
    {
        private int imageXSize = 1, imageYSize = 1;

        public bool TabletConnectQuery() => false;

        public void ClearTablet() { }

        public void SetTabletState(int state) { }

        public int NumberOfTabletPoints() => 0;

        public void SetImageXSize(int size) => imageXSize = size;

        public void SetImageYSize(int size) => imageYSize = size;

        public Image GetSigImage()
        {
            var image = new Bitmap(imageXSize, imageYSize);
            using (var g = Graphics.FromImage(image)) g.Clear(Color.White);
            return image;
        }
    }
}
