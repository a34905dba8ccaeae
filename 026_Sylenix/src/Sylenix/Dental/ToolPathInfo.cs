/*
 * Keeps a 904-byte native copy of a toolPathInfo built from the given pointer and releases it in
 * the finalizer by running the native destructor and freeing the block. No member reads the copy,
 * so the object only owns it until collection.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using veltezo;

namespace Sylenix.Dental
{
    public sealed unsafe class ToolPathInfo
    {
        public ToolPathInfo(toolPathInfo* info)
        {
            toolPathInfo* ptr = (toolPathInfo*)Module1.@new(904UL);
            bool constructed = false;
            try
            {
                bool flag = ptr != null;
                if (flag)
                {
                    this.mpInfo = ptr->__ctor(info);
                }
                else
                {
                    this.mpInfo = null;
                }
                constructed = true;
            }
            finally
            {
                // Hit only when __ctor throws; the finalizer will then find mpInfo still null and
                // skip it.
                if (!constructed)
                {
                    Module1.delete(ptr, 904UL);
                }
            }
            GC.KeepAlive(this);
        }

        ~ToolPathInfo()
        {
            if (this.mpInfo != null)
            {
                this.mpInfo->__dtor();
                Module1.delete(this.mpInfo, 904UL);
                this.mpInfo = null;
            }
        }

        private toolPathInfo* mpInfo;
    }
}
