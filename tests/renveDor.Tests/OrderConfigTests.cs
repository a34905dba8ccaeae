/*
 * Reads an order configuration from XML and builds the order-page URL from a dongle, tickets and
 * customer data; a missing or unreadable file gives null.
 */
using System.Collections.Generic;
using System.IO;
using renveDor.DataHandling;
using Sylenix.Registration;
using Xunit;

public class OrderConfigTests
{
    [Fact]
    public void TheOrderPageGetsTheDongleTicketsAndCustomer()
    {
        string file = Path.GetTempFileName();
        try
        {
            File.WriteAllText(file, "<orderconfig showorderprocess=\"true\" url=\"https://shop.example/order?lang=en\"/>");
            OrderConfig config = OrderConfig.Read(file);

            Assert.True(config.ShowOrderProcess);
            // Worked example: after the existing "?lang=en" the parameters join with "&", the
            // tickets join with ";" (%3B), "Smile & Co" encodes to Smile%20%26%20Co, and an unset
            // email stays empty.
            Assert.Equal("https://shop.example/order?lang=en&dongle=3-1234567&tickets=AAAAA%3BBBBBB&company=Smile%20%26%20Co&email=",
                config.BuildOrderUrl("3-1234567", new List<string> { "AAAAA", "BBBBB" }, new CRMData { Company = "Smile & Co" }));

            // Without the file, or with an unreadable one, there is no order process.
            File.WriteAllText(file, "<orderconfig");
            Assert.Null(OrderConfig.Read(file));
            Assert.Null(OrderConfig.Read(file + ".missing"));
        }
        finally
        {
            File.Delete(file);
        }
    }
}
