/*
 * Turns a part type into a WPF image for display. A user part type first tries its own bitmap
 * icon, which is converted to a frozen BitmapImage and cached in a static dictionary created on
 * first use. If that yields nothing or throws, the type is resolved to its base part type. A chain
 * of comparisons then picks an icon base name, and ImageConverter is asked for a name built from
 * it with an optional negative suffix and the size. A second try drops the negative suffix.
 */
using Sylenix.Dental;

using zalviNor.Converter;

using System;
using System.Collections.Generic;
using System.Windows.Media;

using IO = System.IO;

namespace talneZo.AppLogic
{
    public class ObjectImages
    {
        /// <summary>
        /// Cache of images converted from user part type icons, keyed by the UserPartType instance;
        /// it is filled only by GetTypeImage and nothing in this class removes entries.
        /// </summary>
        private static Dictionary<UserPartType, ImageSource> mUserPartTypeImages;

        public static void CloseDown()
        {
        }

        /// <summary>
        /// Uses a dimension of 32 and the normal, non-negative icon variant.
        /// </summary>
        public static ImageSource GetTypeImage(IPartType iPType)
        {
            return GetTypeImage(iPType, 32, false);
        }

        /// <summary>
        /// Same default dimension of 32 as the one-argument overload.
        /// </summary>
        public static ImageSource GetTypeImage(IPartType iPType, bool preferNegative)
        {
            return GetTypeImage(iPType, 32, preferNegative);
        }

        public static ImageSource GetTypeImage(IPartType iPType, double dim, bool preferNegative)
        {
            // A null part type yields null before the cache or the converter is touched.
            if (iPType == null)
            {
                return null;
            }
            ImageSource rval = null;

            // Get BMP from UserPartType; Unfortunately UserPartType is NOT an object based on Ipart BUT implements only ONE interface methods!!!!! WTF
            PartType pType = PartType.Coping();
            // Only user part types take the icon path; every other type goes straight to the name
            // lookup below.
            if (iPType != null && iPType is UserPartType)
            {
                try
                {
                    UserPartType uPType = iPType as UserPartType;
                    if (mUserPartTypeImages == null)
                    {
                        mUserPartTypeImages = new Dictionary<UserPartType, ImageSource>();
                    }
                    if (mUserPartTypeImages.ContainsKey(uPType))
                    {
                        // A cached non-null image is returned as is, so each user part type's icon
                        // is converted at most once per successful conversion.
                        mUserPartTypeImages.TryGetValue(uPType, out rval);
                        if (rval != null)
                        {
                            return rval;
                        }
                    }

                    System.Drawing.Bitmap bm = uPType.Icon;
                    if (bm != null)
                    {
                        using (IO.MemoryStream memorystream = new IO.MemoryStream())
                        {
                            // The System.Drawing bitmap is re-encoded as PNG into memory so the
                            // WPF BitmapImage can decode it from a stream.
                            bm.Save(memorystream, System.Drawing.Imaging.ImageFormat.Png);
                            memorystream.Position = 0;
                            System.Windows.Media.Imaging.BitmapImage bitmapImage = new System.Windows.Media.Imaging.BitmapImage();
                            bitmapImage.BeginInit();
                            // Decoding at the bitmap's own height keeps the icon at its native
                            // size rather than the requested dimension.
                            bitmapImage.DecodePixelHeight = bm.Height;
                            bitmapImage.StreamSource = memorystream;
                            // OnLoad makes EndInit read the whole stream at once, so the
                            // MemoryStream can be disposed when the using block ends.
                            bitmapImage.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                            bitmapImage.EndInit();
                            // Freezing makes the image immutable, so the single cached instance
                            // can be shared and used from other threads.
                            bitmapImage.Freeze();
                            mUserPartTypeImages.Add(uPType, bitmapImage);
                            return bitmapImage;
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    // Fallback
                    iPType = UserPartType.FromPartTypeString(iPType.BaseIdentifierString);
                    // The finally block replaces iPType with the type parsed from its
                    // BaseIdentifierString, so a user type without a usable icon still gets the
                    // icon of its base part type.
                    if (iPType != null && iPType is PartType)
                    {
                        pType = iPType as PartType;
                    }
                }
            }
            // From here on the lookup works on the, possibly replaced, iPType; a type that is not
            // a PartType leaves pType null.
            pType = iPType as PartType;

            string baseImageName = string.Empty;
            if (pType == PartType.Coping())
            {
                baseImageName = "icon_coping";
            }
            if (pType == PartType.CopingFine())
            {
                baseImageName = "icon_copingfine";
            }
            else if (pType == PartType.CopingBridge())
            {
                baseImageName = "icon_coping_bridge";
            }
            else if (pType == PartType.Crown())
            {
                baseImageName = "icon_crown";
            }
            else if (pType == PartType.CrownBridge())
            {
                baseImageName = "icon_crown_bridge";
            }
            else if (pType == PartType.Telescope())
            {
                baseImageName = "icon_telescope";
            }
            else if (pType == PartType.Abutment())
            {
                baseImageName = "icon_abutment";
            }
            else if (pType == PartType.AbutmentCrown())
            {
                baseImageName = "icon_abutmentcrown";
            }
            else if (pType == PartType.AbutmentBridge())
            {
                baseImageName = "icon_abutment_bridge";
            }
            else if (pType == PartType.AbutmentCrownBridge())
            {
                baseImageName = "icon_abutmentcrown_bridge";
            }
            else if (pType == PartType.Onlay())
            {
                baseImageName = "icon_onlay";
            }
            else if (pType == PartType.OnlayCrown())
            {
                baseImageName = "icon_onlaycrown";
            }
            else if (pType == PartType.Overpress())
            {
                baseImageName = "icon_overpress";
            }
            else if (pType == PartType.OnlayBridge())
            {
                baseImageName = "icon_inlaycoping_bridge";
            }
            else if (pType == PartType.OnlayCrownBridge())
            {
                baseImageName = "icon_inlaycrown_bridge";
            }
            else if (pType == PartType.Test())
            {
                // Test and Bitesplint share the same bitesplint icon.
                baseImageName = "icon_bitesplint";
            }
            else if (pType == PartType.Bitesplint())
            {
                baseImageName = "icon_bitesplint";
            }
            else if (pType == PartType.Model())
            {
                baseImageName = "icon_model";
            }
            else if (pType == PartType.ModelStump())
            {
                baseImageName = "icon_modelstump";
            }
            else if (pType == PartType.LowerDenture())
            {
                baseImageName = "icon_lowerdenture";
            }
            else if (pType == PartType.UpperDenture())
            {
                baseImageName = "icon_upperdenture";
            }
            else if (pType == PartType.BitesplintTooth())
            {
                baseImageName = "icon_AnatomicalBitespint";
            }
            else if (pType == PartType.LowerPartial())
            {
                baseImageName = "icon_LowerPartial";
            }
            else if (pType == PartType.VeneerBridge())
            {
                baseImageName = "icon_MarylandBridge";
            }
            else if (pType == PartType.ReducedAbutmentCrown())
            {
                baseImageName = "icon_ReducedAbutmentCrown";
            }
            else if (pType == PartType.ReducedAbutmentCrownBridge())
            {
                baseImageName = "icon_ReducedAbutmentCrownBridge";
            }
            else if (pType == PartType.SecondaryTelescope())
            {
                baseImageName = "icon_SecondaryTelescope";
            }
            else if (pType == PartType.SecondaryTelescopeBridge())
            {
                baseImageName = "icon_SecondaryTelescopeBridge";
            }
            else if (pType == PartType.ThimbleBridge())
            {
                baseImageName = "icon_ThimbleBridge";
            }
            else if (pType == PartType.UpperPartial())
            {
                baseImageName = "icon_UpperPartial";
            }
            else if (pType == PartType.Veneer())
            {
                baseImageName = "icon_veneer";
            }
            else
            {
                // coping as fallback
                baseImageName = "icon_coping";
            }

            string imageName = baseImageName;
            if (preferNegative)
                imageName += "_neg";

            // The dimension is formatted with the current culture, so dim 32 with preferNegative
            // true and a crown gives "icon_crown_neg_32", while 24.5 gives "_24.5" or "_24,5"
            // depending on culture.
            imageName += $"_{dim}";

            rval = null;
            if (!string.IsNullOrEmpty(imageName))
            {
                rval = ImageConverter.ConvertImage(imageName);
                if (rval != null)
                {
                    return rval;
                }
            }

            // Second attempt without the negative suffix, so a missing negative variant falls back
            // to the normal icon of the same size, e.g. "icon_crown_32".
            imageName = baseImageName;

            imageName += $"_{dim}";

            rval = null;
            if (!string.IsNullOrEmpty(imageName))
            {
                rval = ImageConverter.ConvertImage(imageName);
                if (rval != null)
                {
                    return rval;
                }
            }

            // Null when neither name is known to ImageConverter.
            return null;
        }
    }
}
