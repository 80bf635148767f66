using System.Drawing;

namespace pRoMiSeUtil
{
    public class pRoMiSeUtil
    {
        // The height that DrawImage(image, x, y) gives the image on a Graphics in millimetres
        public static float ConvertImageHeightFromPixelToMillimeter(Image prntImage)
        {
            return prntImage.Height / prntImage.VerticalResolution * 25.4f;
        }
    }
}
