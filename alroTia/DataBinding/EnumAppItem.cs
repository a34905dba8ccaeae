/*
 * Wraps an EnumItem together with an image file path so a combo box can show a label and an image
 * for each choice. Label, value, comparison, equality, hash code and text all come from the
 * wrapped item. Without a wrapped item they fall back to an empty label, null, 0 or the object
 * defaults. Both images are loaded on first access and then cached. An empty path yields null, and
 * the load is attempted again on each access.
 */
using System;

using System.Windows.Media;
using Sylenix.Dental;
using Sylenix.Utils;
using zalviNor.Image;

namespace alroTia.DataBinding
{
    // based on EnumItem from the core
    public class EnumAppItem
    {
        public EnumItem BaseItem { get; private set; }

        ImageSource mImageSrc;
        ImageSource mImageSrcNeg;
        string mImageFile = string.Empty;

        public EnumAppItem(EnumItem baseItem, string imageFile)
        {
            BaseItem = baseItem;
            mImageFile = imageFile;
        }

        public Sylenix.Utils.LocString Label
        {
            get
            {
                if (BaseItem == null)
                {
                    return new Sylenix.Utils.LocString();
                }
                return BaseItem.Label;
            }
        }

        public System.Object Value
        {
            get
            {
                if (BaseItem == null)
                {
                    return null;
                }
                return BaseItem.Value;
            }
        }

        public virtual int CompareTo(System.Object obj)
        {
            if (BaseItem == null)
            {
                return 0;
            }
            return BaseItem.CompareTo(obj);
        }

        /// <summary>
        /// Passes the other object straight to the wrapped item's Equals, so the result depends on
        /// how EnumItem compares itself with that object.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            if (BaseItem == null)
            {
                return base.Equals(obj);
            }
            return BaseItem.Equals(obj);
        }

        public override int GetHashCode()
        {
            if (BaseItem == null)
            {
                return base.GetHashCode();
            }
            return BaseItem.GetHashCode();
        }

        public override System.String ToString()
        {
            if (BaseItem == null)
            {
                return base.ToString();
            }
            return BaseItem.ToString();
        }

        /// <summary>
        /// Same text as ToString, exposed as a property.
        /// </summary>
        public string LabelText
        {
            get
            {
                return ToString();
            }
        }

        public ImageSource ImageSrc
        {
            get
            {
                if (mImageSrc == null)
                {
                    mImageSrc = !string.IsNullOrEmpty(mImageFile) ? ImageHandler.GetImage(mImageFile) : null;
                }
                return mImageSrc;
            }
        }

        public ImageSource ImageSrcNeg
        {
            get
            {
                if (mImageSrcNeg == null)
                {
                    // Uses the same file as ImageSrc but calls ImageHandler.GetImage with true as
                    // its second argument, and caches the result separately.
                    mImageSrcNeg = !string.IsNullOrEmpty(mImageFile) ? ImageHandler.GetImage(mImageFile, true) : null;
                }
                return mImageSrcNeg;
            }
        }
    }
}
