/*
 * Builds Windows Forms image lists and single images for the dental part types and machining tool
 * types, so that views can show an icon next to each type. GetPartTypeIcons loads one bundled
 * bitmap per built-in part type, scales it to a caller-given size and stores it under that type's
 * IdentifierString key. GetAllPartTypeIcons starts from that list and adds user-defined part
 * types, each either with its own icon or borrowing the icon stored under its base type's key. The
 * two GetToolIcon overloads and GetToolIconFileName turn a numeric tool type into an image or into
 * the image's file name constant.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using landaRex;
using fmInterfaceBase;
using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    public sealed class ImageOperations
    {
        /// <summary>
        /// Generate images of different part types into a images bundle.
        /// </summary>
        public static ImageList GetPartTypeIcons(Size uniformSize)
        {
            // A new ImageList is built on every call, so each caller gets its own instance and
            // icons loaded earlier are not reused.
            ImageList il = new ImageList();
            // ImageSize is set before any image is added, and every bitmap is also scaled to the
            // same width and height before it is stored.
            il.ImageSize = uniformSize;
            // 32-bit colour depth keeps the alpha channel of the icon bitmaps, so transparent
            // edges survive.
            il.ColorDepth = ColorDepth.Depth32Bit;

            // basic blank types
            il.Images.Add(
                PartType.Coping().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconCoping, uniformSize.Width, uniformSize.Height));
            // Every entry is stored under the part type's IdentifierString. GetAllPartTypeIcons
            // later finds base icons with ContainsKey and IndexOfKey on these keys, so each key
            // must match the identifier the part type reports.
            il.Images.Add(
                PartType.CopingFine().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconCopingFine, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Crown().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconCrown, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Telescope().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconTelescope, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Abutment().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconAbutment, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.AbutmentCrown().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconAbutmentCrown, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.CopingBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconCopingBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.CrownBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconCrownBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.AbutmentBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconAbutmentBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.AbutmentCrownBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconAbutmentCrownBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Overpress().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconOverpress, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Onlay().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconOnlay, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.OnlayCrown().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconOnlayCrown, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.OnlayBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconOnlayBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.OnlayCrownBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconOnlayCrownBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Bitesplint().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconBitesplint, uniformSize.Width, uniformSize.Height));

            il.Images.Add(
                PartType.Test().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconTest, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Model().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconModel, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.ModelStump().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconModelStump, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.LowerDenture().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconLowerDenture, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.UpperDenture().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconUpperDenture, uniformSize.Width, uniformSize.Height));

            // Here the key and the bitmap field have different names (BitesplintTooth uses the
            // AnatomicalBitesplint bitmap). Renaming either side must keep this pairing.
            il.Images.Add(
                PartType.BitesplintTooth().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconAnatomicalBitesplint, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.LowerPartial().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconLowerPartial, uniformSize.Width, uniformSize.Height));
            // VeneerBridge is likewise paired with the MarylandBridge bitmap, not a field named
            // after itself.
            il.Images.Add(
                PartType.VeneerBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconMarylandBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.ReducedAbutmentCrown().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconReducedAbutmentCrown, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.ReducedAbutmentCrownBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconReducedAbutmentCrownBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.SecondaryTelescope().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconSecondaryTelescope, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.SecondaryTelescopeBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconSecondaryTelescopeBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.ThimbleBridge().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconThimbleBridge, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.UpperPartial().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconUpperPartial, uniformSize.Width, uniformSize.Height));
            il.Images.Add(
                PartType.Veneer().IdentifierString,
                GraphicsUtil.ResizeImage(Globals.imBmpPartIconVeneer, uniformSize.Width, uniformSize.Height));

            // An image's position in the list follows the order of the Add calls above; the
            // identifier keys are the handle that the user-type code relies on.
            return il;
        }

        /// <summary>
        /// Generate images of different part types, including user-defined ones, into a images bundle.
        /// </summary>
        public static ImageList GetAllPartTypeIcons(Size uniformSize)
        {
            // User-defined types are added on top of the built-in list so that a type without its
            // own icon can borrow its base type's image by key.
            ImageList il = GetPartTypeIcons(uniformSize);
            // If there is no base list, the null is passed back unchanged and no user types are
            // added.
            if (il == null)
                return il;

            // add user-defined part type icons
            UserPartTypeSet uptSet = new UserPartTypeSet();
            UserPartType[] myPts = uptSet.GetAll();
            foreach (UserPartType pt in myPts)
            {
                // Null slots in the returned array are skipped instead of stopping the loop.
                if (pt == null)
                    continue;
                // A type without an icon borrows an image, and a type with an icon has that icon
                // scaled; both branches store the result under the type's own IdentifierString.
                if (pt.Icon == null)
                {
                    // if no icon defined, add defined base part icon as the icon
                    if (il.Images.ContainsKey(pt.BaseIdentifierString) && !il.Images.ContainsKey(pt.IdentifierString))
                    {
                        // The base image is fetched by its index and passed through
                        // ObjectCache.GetResizedBitmap at the uniform size before being stored
                        // under the user type's key.
                        il.Images.Add(
                            pt.IdentifierString,
                            ObjectCache.GetResizedBitmap(il.Images[il.Images.IndexOfKey(pt.BaseIdentifierString)], uniformSize.Width, uniformSize.Height)
                            );
                    }
                }
                else
                {
                    // An identifier already in the list is left alone, so built-in icons and user
                    // types added earlier take precedence over a later duplicate.
                    if (!il.Images.ContainsKey(pt.IdentifierString))
                    {
                        il.Images.Add(
                            pt.IdentifierString,
                            GraphicsUtil.ResizeImage(pt.Icon, uniformSize.Width, uniformSize.Height)
                            );
                    }
                }
            }

            // The returned list holds the built-in icons plus every user type that could be given
            // an image.
            return il;
        }

        /// <summary>
        /// Get icon for different tool types
        /// </summary>
        public static Image GetToolIcon(Tool tool)
        {
            // A null tool gives a null image rather than an exception.
            if (tool == null)
                return null;
            else
            {
                // The tool's "type" value is read as an untyped object and must be checked before
                // it can be used as a number.
                Object toolTypeObject = tool.GetValue("type");

                // Only a boxed Int32 is passed on; a value of any other runtime type, such as a
                // long or a string, gives null instead of being converted.
                if (toolTypeObject.GetType() == typeof(System.Int32))
                    return GetToolIcon((int)toolTypeObject);
                else
                    return null;
            }

        }

        public static Image GetToolIcon(int type)
        {
            // The icon stays null for any number that matches none of the listed ToolType values.
            Image toolIcon = null;
            switch (type)
            {
                case (int)ToolType.Ball:
                    // Each case loads the image through fmInterfaceBase.Globals.GetImage using the
                    // same file name constant that GetToolIconFileName returns for that type, so
                    // the two switches must keep the same cases.
                    toolIcon = fmInterfaceBase.Globals.GetImage(Globals.imagePicToolTypeBall);
                    break;
                case (int)ToolType.end:
                    toolIcon = fmInterfaceBase.Globals.GetImage(Globals.imagePicToolTypeEnd);
                    break;
                case (int)ToolType.Bullend:
                    toolIcon = fmInterfaceBase.Globals.GetImage(Globals.imagePicToolTypeBullEnd);
                    break;
                case (int)ToolType.Drill:
                    toolIcon = fmInterfaceBase.Globals.GetImage(Globals.imagePicToolTypeDrill);
                    break;
                case (int)ToolType.Lollipop:
                    toolIcon = fmInterfaceBase.Globals.GetImage(Globals.imagePicToolTypeLollipop);
                    break;
                case (int)ToolType.TSlotcutter:
                    toolIcon = fmInterfaceBase.Globals.GetImage(Globals.imagePicToolTypeTSlotcutter);
                    break;
                default:
                    break;
            }
            return toolIcon;
        }

        /// <summary>
        /// Get file name of different tool types
        /// </summary>
        public static string GetToolIconFileName(int type)
        {
            // Unknown tool types give String.Empty here, whereas GetToolIcon gives null, so
            // callers must test the two methods' results differently.
            String toolIcon = String.Empty;
            switch (type)
            {
                case (int)ToolType.Ball:
                    toolIcon = Globals.imagePicToolTypeBall;
                    break;
                case (int)ToolType.end:
                    toolIcon = Globals.imagePicToolTypeEnd;
                    break;
                case (int)ToolType.Bullend:
                    toolIcon = Globals.imagePicToolTypeBullEnd;
                    break;
                case (int)ToolType.Drill:
                    toolIcon = Globals.imagePicToolTypeDrill;
                    break;
                case (int)ToolType.Lollipop:
                    toolIcon = Globals.imagePicToolTypeLollipop;
                    break;
                case (int)ToolType.TSlotcutter:
                    toolIcon = Globals.imagePicToolTypeTSlotcutter;
                    break;
                default:
                    break;
            }
            return toolIcon;
        }

    }
}
