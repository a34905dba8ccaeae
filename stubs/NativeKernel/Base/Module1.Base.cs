/*
 * Stand-in for the native kernel functions the Sylenix base wrappers call (051 Utils with its
 * 3-letter names, 009 AppBase/Dental base). Own code over NativeKernel (see NativeKernel.cs).
 */
using System;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
	internal static void* @new(ulong size) => NativeKernel.Alloc(size);
	internal static void delete(void* p, ulong size) => NativeKernel.Free(p);
	internal static void delete(void* p) => NativeKernel.Free(p);

	internal static void __ExceptionPtrCopy(void* target, void* source)
	{
		for (int i = 0; i < 16; i++)
			((byte*)target)[i] = source == null ? (byte)0 : ((byte*)source)[i];
	}
	internal static void __ExceptionPtrDestroy(void* target) => __ExceptionPtrCopy(target, null);

	// ExitCode.LastErrorCode
	private static int sLastErrorCode;
	internal static int czi() => sLastErrorCode;
	internal static void czj(int code) => sLastErrorCode = code;

	// LocString: the native string keeps its "id|default" text
	internal static valmebex.locString* cyy(valmebex.locString* p, char* idAndDef)
	{
		NativeKernel.Set(p, "idAndDef", idAndDef == null ? string.Empty : new string(idAndDef));
		return p;
	}
	internal static void brb(valmebex.locString* p) => NativeKernel.Remove(p, "idAndDef");

	// MissingDirectoryData: copy construction
	internal static valmebex.missingDirectoryData* bqm(valmebex.missingDirectoryData* p, valmebex.missingDirectoryData* data = null)
	{
		return data == null ? p : (valmebex.missingDirectoryData*)NativeKernel.Copy(p, data);
	}

	// RgbColor: 3 bytes r, g, b
	internal static void czx(valmebex.rgbColor* p) { }
	internal static valmebex.rgbColor* bzq(valmebex.rgbColor* p, valmebex.rgbColor* src) => (valmebex.rgbColor*)NativeKernel.Copy(p, src);
	internal static void czz(valmebex.rgbColor* p, byte r, byte g, byte b)
	{
		((byte*)p)[0] = r;
		((byte*)p)[1] = g;
		((byte*)p)[2] = b;
	}
	internal static uint daa(valmebex.rgbColor* p) => (uint)(((byte*)p)[0] << 16 | ((byte*)p)[1] << 8 | ((byte*)p)[2]);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool czy(valmebex.rgbColor* a, valmebex.rgbColor* b) => daa(a) == daa(b);

	// Logging: the level comes from the log settings
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dam() => Sylenix.Utils.LogSettings.ConfigExists();
	internal static fmlog.logLevel dap(fmlog.logger* p) => (fmlog.logLevel)Sylenix.Utils.LogSettings.EffectiveLevel();
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dar(fmlog.logger* p, fmlog.logLevel level) => level != fmlog.logLevel.none && dap(p) != fmlog.logLevel.none && level >= dap(p);

	// Rounding
	internal static double dcp(double value, int decimalPlaces) => Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
	internal static double dcq(double value) => Math.Round(value, MidpointRounding.AwayFromZero);

	// PropertyInfo: copy construction keeps the flags of the source
	internal static fmdental.propertyInfo* CopyConstructPropertyInfo(fmdental.propertyInfo* p, fmdental.propertyInfo* src) => (fmdental.propertyInfo*)NativeKernel.Copy(p, src);
	internal static void DestructPropertyInfo(fmdental.propertyInfo* p) { }
	internal static void DestructObjectMessagesIterator(fmdental.const_objectMessagesIterator* p) { }

	// QR code generator: the encoding is QRCoder's; the block keeps text, error correction and the
	// module matrix (without the quiet zone QRCoder adds)
	internal static valmebex.qrCodeGenerator* ConstructQrCodeGenerator(valmebex.qrCodeGenerator* p, string text)
	{
		NativeKernel.Set(p, "text", text);
		dci(p, qrcodegen.QrCode.Ecc.MEDIUM);
		return p;
	}
	internal static void dcg(valmebex.qrCodeGenerator* p) { }
	internal static qrcodegen.QrCode.Ecc dch(valmebex.qrCodeGenerator* p) => NativeKernel.Get<qrcodegen.QrCode.Ecc>(p, "ecc");
	internal static void dci(valmebex.qrCodeGenerator* p, qrcodegen.QrCode.Ecc ecc)
	{
		using (QRCoder.QRCodeGenerator generator = new QRCoder.QRCodeGenerator())
		{
			QRCoder.QRCodeData data = generator.CreateQrCode(NativeKernel.Get<string>(p, "text", string.Empty), (QRCoder.QRCodeGenerator.ECCLevel)(int)ecc);
			NativeKernel.Set(p, "ecc", ecc);
			NativeKernel.Set(p, "modules", data.ModuleMatrix);
		}
	}
	internal static int dcl(valmebex.qrCodeGenerator* p) => NativeKernel.Get<System.Collections.Generic.List<System.Collections.BitArray>>(p, "modules").Count - 8;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool dcm(valmebex.qrCodeGenerator* p, int x, int y)
	{
		int size = dcl(p);
		return x >= 0 && y >= 0 && x < size && y < size && NativeKernel.Get<System.Collections.Generic.List<System.Collections.BitArray>>(p, "modules")[y + 4][x + 4];
	}
}
