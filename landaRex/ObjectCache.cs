/*
 * Caches bitmaps, fonts and cursors in one lazily created shared instance, keyed by strings built
 * from each request's arguments, so repeated requests return the same object instead of loading or
 * constructing a new one. Bitmaps come from files (read into memory first), from resizing or from
 * layering other images; fonts come from the Font constructors; cursors come from the Win32
 * LoadCursorFromFile call. Every static getter reaches the maps through the Cache property, checks
 * the map, and on a miss builds the object and adds it under the same key. Dispose(true) disposes
 * everything still held in the three maps and empties them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms; // Cursor
using System.Text;
using System.Runtime.InteropServices; // DllImport


namespace landaRex
  {
  /// <summary>
  /// Objects returned from the getters are shared with every other caller that asks with the same
  /// key and are disposed by this class in Dispose, so callers should treat them as borrowed rather
  /// than owned.
  /// </summary>
  public class ObjectCache : IDisposable
    {
    // http://msdn.microsoft.com/en-us/library/system.idisposable.aspx


    #region Creation and Destruction

    public static ObjectCache mObjectCache = null;

    /// <summary>
    /// Creates the instance on first use and returns that same instance afterwards; Dispose does
    /// not reset mObjectCache, so calls after Dispose keep using this instance with its emptied
    /// maps.
    /// </summary>
    public static ObjectCache Cache
      {
      get
        {
        if (mObjectCache == null)
          {
          mObjectCache = new ObjectCache();
          }
        return mObjectCache;
        }
      }

    /// <summary>
    /// Private, so the only instance is the one made by the Cache property; the three maps exist
    /// from construction and are never replaced.
    /// </summary>
    private ObjectCache()
      {
      BitMap = new Dictionary<string, Bitmap>();
      FontMap = new Dictionary<string, Font>();
      CursorMap = new Dictionary<string, Cursor>();
      }

    /// <summary>
    /// Through Dispose(false) this only sets the disposed flag, because the cached GDI objects are
    /// managed wrappers that are not touched from the finalizer.
    /// </summary>
    ~ObjectCache()
      {
      Dispose(false);
      }

    //Implement IDisposable.
    //Do not make this method virtual.
    //A derived class should not be able to override this method.
    public void Dispose()               
      {
      Dispose(true);
      // Take yourself off the Finalization queue 
      // to prevent finalization code for this object
      // from executing a second time.
      GC.SuppressFinalize(this);        
      }

    // Dispose(bool disposing) executes in two distinct scenarios.
    // If disposing equals true, the method has been called directly
    // or indirectly by a user's code. Managed and unmanaged resources
    // can be disposed.
    // If disposing equals false, the method has been called by the
    // runtime from inside the finalizer and you should not reference
    // other objects. Only unmanaged resources can be disposed.
    protected virtual void Dispose(bool disposing)
      {
      // Check to see if Dispose has already been called.
      if(!disposed)
        {
        // If disposing equals true, dispose all managed 
        // and unmanaged resources.
        if(disposing)
          {
          // Dispose managed resources.
          ReleaseBitmapCache();
          ReleaseFontCache();
          ReleaseCursorCache();
          }

        // Note disposing has been done.
        disposed = true;
        }
      }

    /// <summary>
    /// Set by the first Dispose call of either kind, so a second Dispose(true) does not dispose the
    /// cached objects again.
    /// </summary>
    private bool disposed = false;

    #endregion Creation and Destruction


    #region Bitmaps

    /// <summary>
    /// Used only by GetCursor; it returns IntPtr.Zero when the file cannot be loaded as a cursor.
    /// </summary>
    [System.Runtime.InteropServices.DllImport("user32.dll")]
    private static extern IntPtr LoadCursorFromFile(string fileName);

    /// <summary>
    /// Holds both file-path keys and generated keys (resized, aspect-resized and merged images) in
    /// one dictionary.
    /// </summary>
    protected IDictionary<string, Bitmap> BitMap { get; }

  /// <summary>
  /// The relative path is combined with the executable's folder and the file name is then appended
  /// with no separator, so applicRelativePath must end with one: "Images\" plus "a.bmp" gives
  /// "&lt;exe folder&gt;\Images\a.bmp".
  /// </summary>
  public static Bitmap GetBitmap(string applicRelativePath, string imFileName, bool makeTransparent)
    {
    string sCombine = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), applicRelativePath);
    sCombine += imFileName;
    return GetBitmap(sCombine, makeTransparent);
    }

    /// <summary>
    /// The cache key is the path alone, not the transparency flag, so one Bitmap instance serves
    /// both kinds of request for a given file.
    /// </summary>
    public static Bitmap GetBitmap(string filePath, bool makeTransparent)
      {
      Bitmap im = null;
      if (Cache?.BitMap != null && Cache.BitMap.TryGetValue(filePath, out im) && im != null)
        {
        // Previously added to cache.

        if (makeTransparent)
          {
          // Make sure Color.Magenta is transparent.
          bool bTransparent = false;
          // The "maketransparent" tag records that MakeTransparent already ran on this instance,
          // so repeated transparent requests do not redo the conversion.
          string s = im.Tag as string;
          switch (s)
            {
            case "maketransparent":
              bTransparent = true;
              break;
            }

          if (!bTransparent)
            {
            try
              {
              // The cached bitmap is changed in place, so a caller that earlier got it without
              // transparency now holds the transparent version too; a later non-transparent
              // request also gets the transparent one.
              im.MakeTransparent(Color.Magenta);
              im.Tag = "maketransparent";
              }
            catch (Exception ex)
              {
              System.Diagnostics.Debug.Assert(false, ex.Message);
              }
            }
          }
        return im;
        }
      else
        {
        im = null;

        // A path that does not exist skips loading and caching entirely and goes to the
        // question-icon fallback below.
        if (File.Exists(filePath))
          {
          try
            {
            // Reading the bytes into memory keeps the file from being locked.
            System.IO.MemoryStream ms = new MemoryStream(File.ReadAllBytes(filePath));
            if (ms != null)
              {
              im = new Bitmap(ms);
              }
            }
          catch (Exception ex)
            {
            System.Diagnostics.Debug.Assert(false, "Failed to load bitmap:" + filePath);
            System.Diagnostics.Debug.Assert(false, ex.Message);
            // On a load failure a 1x1 transparent bitmap stands in, and it is cached under the
            // path like a real image, so the file is not read again.
            im = new Bitmap(1, 1);
            im.SetPixel(0, 0, Color.Transparent);
            }

          try
            {
            // Runs on the freshly loaded bitmap or on the placeholder, and tags it so the
            // cache-hit branch above will skip the conversion later.
            if (makeTransparent)
              {
              // Make sure Color.Magenta is transparent.
              im.MakeTransparent(Color.FromArgb(255, 0, 255));
              im.Tag = "maketransparent";
              }
            }
          catch (Exception)
            {
            // Don't log this exception
            }

          if (Cache?.BitMap != null)
            {
            // Add is used rather than the indexer, so a key that is already present makes this
            // call throw.
            Cache.BitMap.Add(filePath, im);
            }
          }
        else
          {
          // This fallback is not cached, so each call for a missing file creates a new bitmap.
          im = SystemIcons.Question.ToBitmap();
          }

        return im;
        }
      }

    /// <summary>
    /// Stretches the image to exactly width by height. The key is the image's hash code plus the
    /// size, for example "12345_32_16". Any exception is caught and null is returned.
    /// </summary>
    public static Bitmap GetResizedBitmap(Image image, int width, int height)
      {
      try
        {
        if (image == null)
          {
          return null;
          }

        if (image.Width == width && image.Height == height)
          {
          // When the size already matches, the input itself is returned, uncached; an Image that
          // is not a Bitmap yields null here.
          return image as Bitmap;
          }

        StringBuilder sb = new StringBuilder();
        sb.Append(image.GetHashCode().ToString());
        sb.Append('_');
        sb.Append(width.ToString());
        sb.Append('_');
        sb.Append(height.ToString());

        Bitmap resizedImage = null;
        if (Cache?.BitMap != null && Cache.BitMap.TryGetValue(sb.ToString(), out resizedImage) && resizedImage != null)
          {
          return resizedImage;
          }

        resizedImage = CreateResizedImage(image, width, height);
        if (resizedImage != null)
          {
          if (Cache?.BitMap != null)
            {
            Cache.BitMap.Add(sb.ToString(), resizedImage);
            }
          }

        return resizedImage;
        }
      catch (System.Exception ex)
        {
        System.Diagnostics.Debug.Assert(false, ex.Message);
        }

      return null;
      }

    /// <summary>
    /// Fits the image inside width by height while keeping its proportions. The cache key uses the
    /// requested size, not the computed one. Unlike GetResizedBitmap, exceptions are not caught
    /// here.
    /// </summary>
    public static Bitmap GetResizedBitmapKeepAspectRatio(Image image, int width, int height)
      {
      if (image == null)
        {
        return null;
        }

      if (image.Width == width && image.Height == height)
        {
        return image as Bitmap;
        }

      StringBuilder sb = new StringBuilder();
      sb.Append(image.GetHashCode().ToString());
      sb.Append('_');
      sb.Append(width.ToString());
      sb.Append('_');
      sb.Append(height.ToString());
      // The suffix keeps aspect-fit results apart from stretched results of the same requested
      // size.
      sb.Append("_aspect");

      Bitmap resizedImage = null;
      if (Cache?.BitMap != null && Cache.BitMap.TryGetValue(sb.ToString(), out resizedImage) && resizedImage != null)
        {
        return resizedImage;
        }

      // c and d are the shrink factors per axis, and the larger one decides. For 200x100 into
      // 50x50: c=4, d=2, so width stays 50 and height = 2/4*50 = 25. For 100x200 into 50x50: c=2,
      // d=4, so width = 2/4*50 = 25 and height stays 50.
      double c = (double)image.Width / (double)width;
      double d = (double)image.Height / (double)height;

      if (c >= d)
        {
        // IMAGE WIDER THAN SPECIFIED
        width = (int)(width);
        height = (int)(d / c * height);
        }
      else
        {
        // IMAGE TALLER THAN SPECIFIED
        width = (int)(c / d * width);
        height = (int)(height);
        }

      resizedImage = CreateResizedImage(image, width, height);
      if (resizedImage != null)
        {
        if (Cache?.BitMap != null)
          {
          Cache.BitMap.Add(sb.ToString(), resizedImage);
          }
        }

      return resizedImage;
      }

    /// <summary>
    /// The new Bitmap(width, height) constructor gives a 32bpp ARGB surface, so transparent areas
    /// of the source are kept.
    /// </summary>
    private static Bitmap CreateResizedImage(Image image, int width, int height)
      {
      Bitmap image32bpp = new Bitmap(width, height);
      // Copying the source DPI keeps the result at the same physical scale as the source when
      // drawn by resolution-aware code.
      image32bpp.SetResolution(image.HorizontalResolution, image.VerticalResolution);

      using (Graphics graphics = Graphics.FromImage(image32bpp))
        {
        graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
        graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
        graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        // The source is drawn over the whole target, so any change in proportions distorts it;
        // only the caller's choice of size keeps the aspect ratio.
        graphics.DrawImage(image, 0, 0, image32bpp.Width, image32bpp.Height);
        }

      return image32bpp;
      }

  /// <summary>
  /// Layers the images into one bitmap, in list order, so later images are drawn on top. The key is
  /// the hashes of the non-null images joined by '_', then the centering flag, so order is part of the key.
  /// </summary>
  public static Bitmap GetMergedBitmap(List<Image> images, bool centerSmallerImages)
    {
    if (images.IsNullOrEmpty())
      {
      return null;
      }

    if (images.Count == 1)
      {
      // A single image is returned as given and is not cached; a non-Bitmap Image yields null.
      return images[0] as Bitmap;
      }

    StringBuilder sb = new StringBuilder();
    foreach (Image im in images)
      {
      if (im != null)
        {
        if (sb.Length > 0)
          {
          sb.Append('_');
          }
        // Null entries add nothing to the key, so [a, null, b] and [a, b] share a cache entry,
        // which matches the drawing, where nulls are also skipped.
        sb.Append(im.GetHashCode().ToString());
        }
      }

    sb.Append('_');
    // The flag's ToString ("True" or "False") closes the key, so centered and top-left layouts of
    // the same images are cached separately.
    sb.Append(centerSmallerImages.ToString());

    Bitmap bitMapMerged = null;
    if (Cache?.BitMap != null && Cache.BitMap.TryGetValue(sb.ToString(), out bitMapMerged) && bitMapMerged != null)
      {
      return bitMapMerged;
      }

    // A null result, from an exception in CreateMergedImage, is not cached, so the same request
    // tries again next time.
    bitMapMerged = CreateMergedImage(images, centerSmallerImages);
    if ( bitMapMerged != null )
      {
      Cache?.BitMap?.Add(sb.ToString(), bitMapMerged);
      }

    return bitMapMerged;
    }

    /// <summary>
    /// Builds the layered image. Any exception is caught, the partial bitmap is disposed, and null
    /// is returned.
    /// </summary>
    private static Bitmap CreateMergedImage(List<Image> images, bool centerSmallerImages)
      {
      if (images.IsNullOrEmpty())
        {
        return null;
        }

      Bitmap bitMapMerged = null;

      try
        {
        // Determine the size of the underlying image. 
        int iWidth = 0;
        int iHeight = 0;
        // The canvas takes the largest width and the largest height separately. For 16x16 and 32x8
        // it is 32x16. If every entry is null both stay 0, and the Bitmap constructor throws into
        // the catch below.
        foreach (Image im in images)
          {
          if (im != null)
            {
            iWidth = im.Width > iWidth ? im.Width : iWidth;
            iHeight = im.Height > iHeight ? im.Height : iHeight;
            }
          }

        // Create a new bitmap that is comprised of all images in the List<>. 
        bitMapMerged = new Bitmap(iWidth, iHeight);

        // Loop through each image and draw it to the new image. 
        using (Graphics g = Graphics.FromImage(bitMapMerged))
          {
          // Clearing to transparent leaves areas not covered by any image see-through.
          g.Clear(Color.Transparent);
          // The loop variable is typed Bitmap, so a non-Bitmap Image in the list throws
          // InvalidCastException, which the catch turns into a null result.
          foreach (Bitmap im in images)
            {
            if (im != null)
              {
              int iX = 0;
              int iY = 0;
              if (centerSmallerImages)
                {
                // Each image is centered on the canvas. With a 32x16 canvas, a 16x16 image goes at
                // (8,0) and a 32x8 image at (0,4). Without centering, every image sits at (0,0).
                iX = Math.Abs(iWidth - im.Width) / 2;
                iY = Math.Abs(iHeight - im.Height) / 2;
                }

              // Each image is drawn at its own size, not scaled, so later images in the list cover
              // earlier ones where they overlap.
              g.DrawImage(im, new Rectangle(iX, iY, im.Width, im.Height));
              }
            }
          }

        return bitMapMerged;
        }
      catch (System.Exception ex)
        {
        // History: Fairly obvious, but the out of memory exception here was occuring because
        // the bitmap was already released in the cache. In one case, the tooltip was still
        // sitting around from the prior control. The tooltip was bitmap of larger size so when
        // it reloaded, it always crashed. Solution was to dump the tooltip of every control the
        // mouse was moving from to me.
        System.Diagnostics.Debug.Assert(false, ex.Message);
        // Only the canvas is disposed here; the input images belong to the caller.
        if (bitMapMerged != null)
          {
          bitMapMerged.Dispose();
          bitMapMerged = null;
          }
        }

      return null;
      }

    /// <summary>
    /// Disposes every cached bitmap, including ones already handed to callers, then empties the
    /// map.
    /// </summary>
    private void ReleaseBitmapCache()
      {
      if (BitMap != null)
        {
        foreach (Bitmap im in BitMap.Values)
          {
          if (im != null)
            {
            im.Dispose();
            }
          }
        BitMap.Clear();
        }
      }

    #endregion Bitmaps


    #region Fonts

    /// <summary>
    /// Keys are the constructor arguments joined by '_'. The string overloads and FontFamily
    /// overloads with the same family name build identical keys, for example "Arial_9", so they
    /// share entries.
    /// </summary>
    protected IDictionary<string, Font> FontMap { get; }

    /// <summary>
    /// emSize.ToString() follows the current culture, so 8.25 may appear as "8.25" or "8,25"; keys
    /// stay consistent only while the culture does not change.
    /// </summary>
    public static Font GetFont(string fontFamily, float emSize)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily.ToString());
      sb.Append('_');
      sb.Append(emSize.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    public static Font GetFont(Font origFont, FontStyle fontStyle)
      {
      StringBuilder sb = new StringBuilder();
      // The key is the original font's ToString text plus the style name. A combined style such as
      // Bold|Italic appears as "Bold, Italic".
      sb.Append(origFont.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(origFont, fontStyle);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    public static Font GetFont(FontFamily fontFamily, float emSize)
      {
      StringBuilder sb = new StringBuilder();
      // The family's Name is used rather than the object, so two FontFamily instances with the
      // same name map to one cached Font.
      sb.Append(fontFamily.Name);
      sb.Append('_');
      sb.Append(emSize.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

  public static Font GetFont(FontFamily fontFamily, float emSize, FontStyle fontStyle)
    {
    StringBuilder sb = new StringBuilder();
    sb.Append(fontFamily.Name);
    sb.Append('_');
    sb.Append(emSize.ToString());
    sb.Append('_');
    sb.Append(fontStyle.ToString());

    Font font = null;
    if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
      {
      return font;
      }

    font = new Font(fontFamily, emSize, fontStyle);
    Cache?.FontMap?.Add(sb.ToString(), font);
    return font;
    }

  public static Font GetFont(FontFamily fontFamily, float emSize, GraphicsUnit unit)
    {
    StringBuilder sb = new StringBuilder();
    sb.Append(fontFamily.Name);
    sb.Append('_');
    sb.Append(emSize.ToString());
    sb.Append('_');
    // The unit's enum name ends the key, for example "Arial_9_Point". FontStyle and GraphicsUnit
    // have no shared names, so this never collides with the style overload's keys.
    sb.Append(unit.ToString());

    Font font = null;
    if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
      {
      return font;
      }

    font = new Font(fontFamily, emSize, unit);
    Cache?.FontMap?.Add(sb.ToString(), font);
    return font;
    }

    public static Font GetFont(string fontFamily, float emSize, FontStyle fontStyle)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize, fontStyle);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

  public static Font GetFont(string fontFamily, float emSize, GraphicsUnit unit)
    {
    StringBuilder sb = new StringBuilder();
    sb.Append(fontFamily);
    sb.Append('_');
    sb.Append(emSize.ToString());
    sb.Append('_');
    sb.Append(unit.ToString());

    Font font = null;
    if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
      {
      return font;
      }

    font = new Font(fontFamily, emSize, unit);
    Cache?.FontMap?.Add(sb.ToString(), font);
    return font;
    }

  public static Font GetFont(FontFamily fontFamily, float emSize, FontStyle fontStyle, GraphicsUnit unit)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily.Name);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());
      sb.Append('_');
      sb.Append(unit.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize, fontStyle, unit);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    public static Font GetFont(string fontFamily, float emSize, FontStyle fontStyle, GraphicsUnit unit)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());
      sb.Append('_');
      sb.Append(unit.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize, fontStyle, unit);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    /// <summary>
    /// gdiCharSet is appended as its decimal value.
    /// </summary>
    public static Font GetFont(FontFamily fontFamily, float emSize, FontStyle fontStyle, GraphicsUnit unit, byte gdiCharSet)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily.Name);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());
      sb.Append('_');
      sb.Append(unit.ToString());
      sb.Append('_');
      sb.Append(gdiCharSet.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize, fontStyle, unit, gdiCharSet);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    public static Font GetFont(string familyName, float emSize, FontStyle fontStyle, GraphicsUnit unit, byte gdiCharSet)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(familyName);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());
      sb.Append('_');
      sb.Append(unit.ToString());
      sb.Append('_');
      sb.Append(gdiCharSet.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(familyName, emSize, fontStyle, unit, gdiCharSet);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    public static Font GetFont(FontFamily fontFamily, float emSize, FontStyle fontStyle, GraphicsUnit unit, byte gdiCharSet, bool gdiVerticalFont)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily.Name);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());
      sb.Append('_');
      sb.Append(unit.ToString());
      sb.Append('_');
      sb.Append(gdiCharSet.ToString());
      sb.Append('_');
      // The vertical flag ends the key as "True" or "False".
      sb.Append(gdiVerticalFont.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize, fontStyle, unit, gdiCharSet, gdiVerticalFont);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    public static Font GetFont(string fontFamily, float emSize, FontStyle fontStyle, GraphicsUnit unit, byte gdiCharSet, bool gdiVerticalFont)
      {
      StringBuilder sb = new StringBuilder();
      sb.Append(fontFamily);
      sb.Append('_');
      sb.Append(emSize.ToString());
      sb.Append('_');
      sb.Append(fontStyle.ToString());
      sb.Append('_');
      sb.Append(unit.ToString());
      sb.Append('_');
      sb.Append(gdiCharSet.ToString());
      sb.Append('_');
      sb.Append(gdiVerticalFont.ToString());

      Font font = null;
      if (Cache?.FontMap?.TryGetValue(sb.ToString(), out font) == true && font != null)
        {
        return font;
        }

      font = new Font(fontFamily, emSize, fontStyle, unit, gdiCharSet, gdiVerticalFont);
      Cache?.FontMap?.Add(sb.ToString(), font);
      return font;
      }

    /// <summary>
    /// Disposes every cached font, including ones callers still use, then empties the map.
    /// </summary>
    private void ReleaseFontCache()
      {
      if (FontMap != null)
        {
        foreach (Font font in FontMap.Values)
          {
          if (font != null)
            {
            font.Dispose();
            }
          }
        FontMap.Clear();
        }
      }

    #endregion Fonts


    #region Cursors

    /// <summary>
    /// Keyed by the cursor file path exactly as passed, so different spellings of one path create
    /// separate cursors.
    /// </summary>
    protected IDictionary<string, Cursor> CursorMap { get; }

    public static Cursor GetCursor(string curFilePath)
      {
      Cursor cursor = null;
      if (Cache?.CursorMap?.TryGetValue(curFilePath, out cursor) == true && cursor != null)
        {
        return cursor;
        }

      // The cache is checked first, so the file is loaded once per distinct path.
      IntPtr handle = LoadCursorFromFile(curFilePath);
      if (handle == IntPtr.Zero)
        {
        // A failed load returns null and caches nothing, so a later call for the same path tries
        // to load it again.
        return null;
        }

      // The Cursor wraps the loaded handle and is stored under the path for later calls.
      cursor = new Cursor(handle);
      Cache?.CursorMap?.Add(curFilePath, cursor);
      return cursor;
      }

    /// <summary>
    /// Disposes every cached cursor, then empties the map; ReleaseCursorCache is reached only from
    /// Dispose(true).
    /// </summary>
    private void ReleaseCursorCache()
      {
      if (CursorMap != null)
        {
        foreach (Cursor cursor in CursorMap.Values)
          {
          if (cursor != null)
            {
            cursor.Dispose();
            }
          }
        CursorMap.Clear();
        }
      }

    #endregion Cursors
    }
  }
