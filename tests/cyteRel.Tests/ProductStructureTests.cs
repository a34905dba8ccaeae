/*
 * Exercises product lookup by licence and post-processor parsing from a licence's extended
 * protected data. The lookup test puts a single product set into the static
 * ProductData.ProductSets, so it replaces whatever sets earlier code in the process left there.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using cyteRel;
using cyteRel.ProductStructure;
using Xunit;

public class ProductStructureTests
{
    /// <summary>
    /// Builds a licence whose ID and code are both id. The feature map is cast to int for the
    /// BitArray, so a value with its top bit set is stored as the 32 bits of a negative int.
    /// </summary>
    static License NewLicense(string id, uint featureMap, ExtendedProtectedDataSet epd = null)
    {
        return new License(id, id, "Product " + id, 0x00030005, true, false, false, false, 1, false, DateTime.Today, false, DateTime.Today,
                           epd ?? new ExtendedProtectedDataSet(), new BitArray(new[] { (int)featureMap }), new BitArray(32));
    }

    [Fact]
    public void LicenseSetMapsToACopyOfTheProductHoldingItsLicence()
    {
        var mill = new Package("mill", new List<License> { NewLicense("L2", 0x80000001) }, null, "Mill",
                               false, false, false, 1, false, DateTime.Today, false, DateTime.Today, new ExtendedProtectedDataSet(), new BitArray(32));
        var product = new Product("P1", "Product one", new List<License> { NewLicense("L1", 0x80000000) }, new List<Package> { mill }, null,
                                  "C1", "1.0", 0, 0, 0, 3, "Product one",
                                  false, false, false, 1, false, DateTime.Today, false, DateTime.Today, new ExtendedProtectedDataSet(), new BitArray(32));
        ProductData.ProductSets = new List<ProductSet> { new ProductSet("set", new List<Product> { product }) };

        // The licence of a sub-package finds the product; an unknown licence is passed over.
        Product found = new CyteRelUtils().LicenseSetToProduct(new LicenseSet(new List<License> { null, NewLicense("X", 0), NewLicense("L2", 0) }));

        Assert.NotNull(found);
        // The lookup returns a copy, not the stored product. The copy's second licence carries the
        // product's own feature map, not the zero passed in the query.
        Assert.NotSame(product, found);
        Assert.Equal("P1", found.ID);
        Assert.Equal(new[] { "L1", "L2" }, found.AllLicenses().Licenses.Select(l => l.ID));
        Assert.Equal(0x80000001u, found.AllLicenses().Licenses[1].FeatureMap_UINT);
        Assert.Null(new CyteRelUtils().LicenseSetToProduct(new LicenseSet(new List<License> { NewLicense("X", 0) })));
    }

    [Fact]
    public void PostProcessorDefinitionIsParsedWithoutTheFormerDongle()
    {
        var epd = new ExtendedProtectedDataSet();
        epd.Set(0, "12345678");
        epd.Set(1, "\"Ids\":=\"A1/B2//5678\"");

        // By default the entry after the double slash is dropped from both the list and ToString;
        // passing false as the second argument keeps it.
        PostProcessorSet pps = PostProcessorSet.GetPostProcessor(NewLicense("L1", 0, epd).EPD);
        Assert.Equal(new[] { "A1", "B2" }, pps.PPS.Select(p => p.EPD));
        Assert.Equal("\"Ids\":=\"A1/B2\"", pps.ToString());

        pps = PostProcessorSet.GetPostProcessor(epd, false);
        Assert.Equal(new[] { "A1", "B2", "5678" }, pps.PPS.Select(p => p.EPD));
        Assert.Empty(PostProcessorSet.ConvertFromString("Ids", null, true).PPS);
    }
}
