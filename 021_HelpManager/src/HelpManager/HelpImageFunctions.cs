using System.Drawing;
using System.IO;

namespace HelpManager
{
    public static class HelpImageFunctions
    {
        /// <summary>
        /// Stage of converting image from Blob
        /// </summary>
        public static Image BinaryToImage(byte[] binaryData)
        {
            return Image.FromStream(new MemoryStream(binaryData));
        }
    }
}
