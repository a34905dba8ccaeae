using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace landaRex
{
    public static partial class CultureUtil
    {
        /// <summary>A country: ISO id ("DE") and its name in the current UI language.</summary>
        public class Country
        {
            public Country(string countryId, string displayName)
            {
                CountryId = countryId;
                DisplayName = displayName;
            }

            public string CountryId { get; }
            public string DisplayName { get; }

            public override string ToString()
            {
                return DisplayName;
            }
        }

        /// <summary>The countries of the specific cultures of .NET, one per ISO id, sorted by name.</summary>
        public static List<Country> CountriesSorted
        {
            get
            {
                var countries = new Dictionary<string, Country>();
                foreach (var culture in CultureInfo.GetCultures(CultureTypes.SpecificCultures))
                {
                    RegionInfo region;
                    try
                    {
                        region = new RegionInfo(culture.Name);
                    }
                    catch (ArgumentException)
                    {
                        continue;
                    }
                    if (region.TwoLetterISORegionName.Length == 2 && !countries.ContainsKey(region.TwoLetterISORegionName))
                        countries.Add(region.TwoLetterISORegionName, new Country(region.TwoLetterISORegionName, region.DisplayName));
                }
                return countries.Values.OrderBy(c => c.DisplayName, StringComparer.CurrentCulture).ToList();
            }
        }

        /// <summary>The country of that ISO id (any case); null when no culture knows it.</summary>
        public static Country GetCountryByIsoId(string isoId)
        {
            return CountriesSorted.FirstOrDefault(c => string.Equals(c.CountryId, isoId, StringComparison.OrdinalIgnoreCase));
        }
    }
}
