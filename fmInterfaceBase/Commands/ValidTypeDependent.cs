/*
 * Value pair of a Type and an int enum code; as a struct it copies on assignment, and its default
 * has a null BaseType and zero.
 */
using System;

namespace fmInterfaceBase.Commands;

public struct ValidTypeDependent
{
    public Type BaseType;
    public int EnumType;
}
