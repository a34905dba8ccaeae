/*
 * Presents a native part to managed callers. setPart hands SetUnmanaged the id read from the
 * native element plus 8. The queries read values at fixed byte offsets from part() or call Module1
 * part_ functions. Prep line, pontic position, screw channel and feature curve counts come
 * straight from native list lengths. Element prep line, implant interface and any-hole counts come
 * from Module1 calls. Every query uses part() without a null check.
 */
using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
    public partial class Part : DomainObject, IDeleteable
    {
        private unsafe void setPart(NativeCore.DrElement* pPart)
        {
            // The id is a uint read at byte offset 4 of the native element.
            uint coreId = *(uint*)((byte*)pPart + 4);

            // A zero id leaves SetUnmanaged uncalled.
            if (coreId != 0)
            {
                // Unlike the sibling setters, the 8 is added in uint before the cast to int; for
                // example, id 100 gives 108.
                uint base_core_id = coreId + 8;
                SetUnmanaged((int)base_core_id);
            }
        }   // setPart


        #region Quick query methods on attribute

        /// <summary>
        /// Note: For GOST Part_Order.Code, "Code" is used to mean "number."
        /// </summary>
        /// <returns></returns>
        public unsafe uint Code()
        {
            // Code reads a raw uint at byte offset 176 of the native part instead of calling
            // Module1, so it depends on that layout.
            return *(uint*)((byte*)this.part() + 176);
        }   // Code


        #region Prep line queries
        /// <summary>
        /// Forwarding method.
        /// </summary>
        /// <param name="index"></param>
        public unsafe void DeletePrepLineAt(Int32 index)
        {
            // The index is not range-checked here; what happens with a bad index is left to
            // part_delPrepLineAt.
            Module1.part_delPrepLineAt(this.part(), index);
        }   // DeletePrepLineAt

        public unsafe UInt32 CountPrepLines()
        {
            // Reads the length of the list at byte offset 260 directly, whereas
            // CountElementPrepLines gets its count from a separate Module1 call.
            return Module1.GetDtCount((std.DtList*)((byte*)this.part() + 260));
        }   // CountPrepLines

        /// <summary>
        /// Forwarding method.
        /// </summary>
        /// <returns></returns>
        public unsafe UInt32 CountElementPrepLines()
        {
            return Module1.part_getCountElementPrepLines(this.part());
        }   // CountElementPrepLines


        #endregion

        #region Ponitic Position queries
        public unsafe UInt32 CountPonticPositions()
        {
            // The pontic position count is the length of the list at byte offset 292.
            return Module1.GetDzCount((std.DzList*)((byte*)this.part() + 292));
        }   // CountPonticPositions
        #endregion

        #region Screw Channel queries
        /// <summary>
        /// Forwarding method.
        /// </summary>
        /// <param name="index"></param>
        public unsafe void DeleteScrewChannelAt(Int32 index)
        {
            // As with prep lines, the index goes to native code without any check here.
            Module1.part_delScrewChannelAt(this.part(), index);
        }   // DeleteScrewChannelAt

        public unsafe UInt32 CountScrewChannels()
        {
            // The screw channel count is the length of the list at byte offset 308.
            return Module1.GetEcCount((std.EcList*)((byte*)this.part() + 308));
        }   // CountScrewChannels
        #endregion

        #region Implant Interface queries
        /// <summary>
        /// Forwarding method.
        /// </summary>
        /// <returns></returns>
        public unsafe UInt32 CountImplantInterfaces()
        {
            return Module1.part_getCountImplantInterfaces(this.part());
        }   // CountImplantInterfaces
        #endregion

        #region Any Hole queries
        /// <summary>
        /// Forwarding method.
        /// </summary>
        /// <returns></returns>
        public unsafe UInt32 CountAnyHoles()
        {
            return Module1.part_getCountAnyHoles(this.part());
        }   // CountAnyHoles
        #endregion

        #region Surface Curve queries
        public unsafe UInt32 CountFeatureCurves()
        {
            // The feature curve count is the length of the list at byte offset 276.
            return Module1.GetDwCount((std.DwList*)((byte*)this.part() + 276));
        }   // CountFeatureCurves
        #endregion


        /// <summary>
        /// Forwarding method.
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe Boolean HasValidFeatureLines()
        {
            return Module1.part_hasValidFeatureLines(this.part());
        }   // HasValidFeatureLines

        #endregion



    }   // public class Part : DomainObject, IDeleteable
}   // namespace Sylenix.Dental
