/*
 * Turns a list of images into one TIFF with CCITT Group 4 compression and keeps the encoded bytes.
 * ConvertTiff first replaces each entry of ImageList with a 1-bit black-and-white copy made by
 * ConvertToBitonal. It then saves a single image directly or, for several images, saves the first
 * as a multi-frame TIFF, appends the others as pages and flushes. The encoded bytes are added to
 * the private list exposed through ReadImage, so each successful call adds another entry instead
 * of replacing earlier output.
 */
using Model.Helper;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace CYLEDOR.Web.Handlers
{
    public class ConvertImageToTiff
    {
        //Images
        public List<Image> ImageList { get; set; }
        //Documents of Web Layer
        public List<modScanImages> ReadImage => mScanImages;

        /// <summary>
        /// A fresh instance has an empty ImageList, so ConvertTiff returns false until images are
        /// added.
        /// </summary>
        public ConvertImageToTiff()
        {
            ImageList = new List<Image>();
        }
        private List<modScanImages> mScanImages = new List<modScanImages>();
        /// <summary>
        /// Convert image to tiff
        /// </summary>
        /// <returns></returns>
        public bool ConvertTiff()
        {
            // A null or empty list returns false and leaves ReadImage unchanged.
            if (ImageList == null || ImageList.Count < 1)
                return false;
            // getTiffCodec returns null when no encoder matches; that null is then passed straight
            // to the Save calls below.
            var imagecode = getTiffCodec();

            for (int i = 0; i < ImageList.Count; i++)
            {
                // The cast requires each entry to be a Bitmap; the 1-bit copies replace the
                // originals in the list, so CCITT4 compression receives monochrome input.
                ImageList[i] = ConvertToBitonal((Bitmap)ImageList[i]);
            }
            if (ImageList.Count == 1)
            {
                // A single image gets only the compression parameter; with no SaveFlag set, a
                // single-page TIFF is written.
                var mEncodersParameters = new EncoderParameters(1);
                var ObjCompressionEncoder = System.Drawing.Imaging.Encoder.Compression;
                EncoderParameter oCompression = new EncoderParameter(ObjCompressionEncoder, (long)EncoderValue.CompressionCCITT4);
                mEncodersParameters.Param[0] = oCompression;

                MemoryStream ms = new MemoryStream();
                ImageList[0].Save(ms, imagecode, mEncodersParameters);
                mScanImages.Add(new modScanImages()
                {
                    ScanImages = ms.ToArray()
                });
            }
            else if (ImageList.Count > 1)
            {
                MemoryStream ms = new MemoryStream();

                var mEncodersParameters = new EncoderParameters(2);
                var ObjSaveFlag = System.Drawing.Imaging.Encoder.SaveFlag;
                var ObjCompressionEncoder = System.Drawing.Imaging.Encoder.Compression;
                // Saving the first image with MultiFrame starts a multi-page TIFF in ms, and later
                // SaveAdd calls on ImageList[0] keep writing to that same stream.
                EncoderParameter objEncoderParameter = new EncoderParameter(ObjSaveFlag, (long)EncoderValue.MultiFrame);
                EncoderParameter objEncoderCompressionParameter = new EncoderParameter(ObjCompressionEncoder, (long)EncoderValue.CompressionCCITT4);
                mEncodersParameters.Param[0] = objEncoderCompressionParameter;
                mEncodersParameters.Param[1] = objEncoderParameter;

                ImageList[0].Save(ms, imagecode, mEncodersParameters);
                for (int i = 1; i < ImageList.Count; i++)
                {
                    if (ImageList[i] == null)
                    {
                        break;
                    }
                    // FrameDimensionPage makes each appended image a new page after the ones
                    // already written.
                    objEncoderParameter = new EncoderParameter(ObjSaveFlag, (long)EncoderValue.FrameDimensionPage);
                    objEncoderCompressionParameter = new EncoderParameter(ObjCompressionEncoder, (long)EncoderValue.CompressionCCITT4);
                    mEncodersParameters.Param[0] = objEncoderCompressionParameter;
                    mEncodersParameters.Param[1] = objEncoderParameter;
                    ImageList[0].SaveAdd(ImageList[i], mEncodersParameters);
                }

                // Flush finalises the multi-page file, so ms.ToArray below must come after this
                // SaveAdd to get a complete TIFF.
                objEncoderParameter = new EncoderParameter(ObjSaveFlag, (long)EncoderValue.Flush);
                mEncodersParameters.Param[0] = objEncoderParameter;

                ImageList[0].SaveAdd(mEncodersParameters);

                mScanImages.Add(new modScanImages()
                {
                    ScanImages = ms.ToArray()
                });
            }
            return true;
        }
        /// <summary>
        /// Linear search over the installed GDI+ encoders, comparing FormatDescription exactly and
        /// with case sensitivity.
        /// </summary>
        private ImageCodecInfo getTiffCodec()
        {
            ImageCodecInfo[] encoders = ImageCodecInfo.GetImageEncoders();
            for (int j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].FormatDescription.Equals("TIFF"))
                {
                    return encoders[j];
                }
            }
            return null;
        }
        /// <summary>
        /// Always returns a new 1bpp bitmap and leaves the caller's bitmap undisposed; pixels are
        /// set by a brightness threshold.
        /// </summary>
        private Bitmap ConvertToBitonal(Bitmap original)
        {
            Bitmap source = null;

            // If original bitmap is not already in 32 BPP, ARGB format, then convert
            if (original.PixelFormat != PixelFormat.Format32bppArgb)
            {
                // Any other pixel format is redrawn onto a 32bpp ARGB canvas with the same size
                // and resolution, so the loop below can count on four bytes per pixel.
                source = new Bitmap(original.Width, original.Height, PixelFormat.Format32bppArgb);
                source.SetResolution(original.HorizontalResolution, original.VerticalResolution);
                using (Graphics g = Graphics.FromImage(source))
                {
                    g.DrawImageUnscaled(original, 0, 0);
                }
            }
            else
            {
                source = original;
            }

            // Lock source bitmap in memory
            BitmapData sourceData = source.LockBits(new Rectangle(0, 0, source.Width, source.Height),
            ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

            // Copy image data to binary array
            int imageSize = sourceData.Stride * sourceData.Height;
            byte[] sourceBuffer = new byte[imageSize];
            // Copying the pixels into a managed array lets the bitmap be unlocked before the loop
            // runs.
            Marshal.Copy(sourceData.Scan0, sourceBuffer, 0, imageSize);

            // Unlock source bitmap
            source.UnlockBits(sourceData);
            // Only the temporary copy made above is disposed; the caller's bitmap is left alone.
            if (source != original)
                source.Dispose();

            // Create destination bitmap
            Bitmap destination = new Bitmap(source.Width, source.Height, PixelFormat.Format1bppIndexed);

            // Lock destination bitmap in memory
            BitmapData destinationData = destination.LockBits(new Rectangle(0, 0, destination.Width, destination.Height),
            ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);

            // Create destination buffer
            imageSize = destinationData.Stride * destinationData.Height;
            // The new buffer starts as all zero bits; with the default 1bpp palette, bit 0 is
            // black and bit 1 is white, so pixels stay black unless set below.
            byte[] destinationBuffer = new byte[imageSize];

            int sourceIndex = 0;
            int destinationIndex = 0;
            int pixelTotal = 0;
            byte destinationValue = 0;
            // pixelValue is the mask for the current bit; it starts at 128, so the leftmost pixel
            // of each byte goes into the most significant bit.
            int pixelValue = 128;
            int height = source.Height;
            int width = source.Width;
            // A pixel turns white when R+G+B exceeds 500 of a possible 765; for example,
            // (200,200,120) sums to 520 and turns white, while (160,160,160) sums to 480 and stays
            // black.
            int threshold = 500;

            // Iterate lines
            for (int y = 0; y < height; y++)
            {
                // Each row starts at its own stride offset because strides are padded to 4-byte
                // boundaries and can be longer than the packed row.
                sourceIndex = y * sourceData.Stride;
                destinationIndex = y * destinationData.Stride;
                destinationValue = 0;
                pixelValue = 128;

                // Iterate pixels
                for (int x = 0; x < width; x++)
                {
                    // Compute pixel brightness (i.e. total of Red, Green, and Blue values)
                    pixelTotal = sourceBuffer[sourceIndex] + sourceBuffer[sourceIndex + 1] + sourceBuffer[sourceIndex + 2];
                    // In memory the three bytes are blue, green and red, which makes no difference
                    // to their sum; the alpha byte at offset 3 is skipped.
                    if (pixelTotal > threshold)
                    {
                        destinationValue += (byte)pixelValue;
                    }
                    // After the eighth pixel the mask reaches 1, so the finished byte is stored
                    // and a new byte begins.
                    if (pixelValue == 1)
                    {
                        destinationBuffer[destinationIndex] = destinationValue;
                        destinationIndex++;
                        destinationValue = 0;
                        pixelValue = 128;
                    }
                    else
                    {
                        pixelValue >>= 1;
                    }
                    sourceIndex += 4;
                }
                // When the width is not a multiple of 8, a partial byte remains; for example, a
                // width of 10 stores one full byte and then the last two pixels in the top bits of
                // a second byte, with the other bits left 0.
                if (pixelValue != 128)
                {
                    destinationBuffer[destinationIndex] = destinationValue;
                }
            }

            // Copy binary image data to destination bitmap
            Marshal.Copy(destinationBuffer, 0, destinationData.Scan0, imageSize);

            // Unlock destination bitmap
            destination.UnlockBits(destinationData);

            return destination;
        }
    }
}
