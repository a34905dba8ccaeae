using System;

namespace Sylenix.DentalBase
{
    /// <summary>
    /// Enumeration of different construction types
    /// </summary>
    public enum ConstructionType
    {
        /// <summary>
        /// Single Crown
        /// </summary>
        Single,
        
        /// <summary>
        /// Bridge
        /// </summary>
        Bridge
    }

    /// <summary>
    /// Interface for a dental part type.
    /// </summary>
    public interface IPartType
    {
        /// <summary>
        /// Identifier string - InterId function.
        /// </summary>
        string IdentifierString
        {
            // Read-only on the contract, so callers can only observe the identifier, never assign
            // it.
            get;
        }

        /// <summary>
        /// Identifiert base string, e.g. PMI4_D-001...
        /// </summary>
        string BaseIdentifierString
        {
            get;
        }

        /// <summary>
        /// Display string - DisplayName function.
        /// </summary>
        string DisplayString
        {
            get;
        }

        /// <summary>
        /// Icon of the solution id
        /// </summary>
        System.Drawing.Bitmap Icon
        {
            get;
        }

        /// <summary>
        /// Indicates whether the SolutionId is valid, e.g. contains a Sylenix
        /// part identifier string or not.
        /// </summary>
        bool IsValid
        {
            // Callers should check this before relying on the identifier strings of a part type.
            get;
        }

        /// <summary>
        /// the construction type of this part type
        /// </summary>
        ConstructionType Construction
        {
            get;
        }

        /// <summary>
        /// returns true if the part types are equal
        /// </summary>
        /// <param name="pOther"></param>
        /// <returns></returns>
        bool EqualsPartType(object pOther);

        /// <summary>
        /// Unlike EqualsPartType, this compares against the base type; BaseIdentifierString shows
        /// the base string form.
        /// </summary>
        bool IsFromBaseType(object pOther);
    }
}
