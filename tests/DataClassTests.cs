/*
 * Tests the WinStartLibrary record types and the Utility image helpers against a small PNG with
 * two known pixels. The image tests decode, copy and re-encode that PNG and check its pixels after
 * each step. The copy-constructor tests fill a product, copy it, then change every member of the
 * copy and check that the original is unchanged, which shows that nothing is shared. Other tests
 * check how a platform keeps only matching distributor codes, that a language copy gets its own
 * distributor list, and that a full database survives a BinaryFormatter round trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using WinStartLibrary;
using Xunit;

public class DataClassTests
{
    /// <summary>
    /// Only two pixels are set, and PNG is lossless, so the exact ARGB checks in AssertPixels hold
    /// after any number of encode and decode steps.
    /// </summary>
    static byte[] PngBytes()
    {
        using (Bitmap bmp = new Bitmap(3, 2))
        {
            bmp.SetPixel(0, 0, Color.Red);
            bmp.SetPixel(2, 1, Color.Blue);
            MemoryStream mem = new MemoryStream();
            bmp.Save(mem, ImageFormat.Png);
            return mem.ToArray();
        }
    }

    /// <summary>
    /// The cast requires a Bitmap, and colours are compared through ToArgb because Color.Red is a
    /// named colour and GetPixel returns an unnamed one, so Color equality would fail even for the
    /// same value.
    /// </summary>
    static void AssertPixels(Image image)
    {
        Bitmap bmp = (Bitmap)image;
        Assert.Equal(new Size(3, 2), bmp.Size);
        Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(0, 0).ToArgb());
        Assert.Equal(Color.Blue.ToArgb(), bmp.GetPixel(2, 1).ToArgb());
    }

    [Fact]
    public void DeepCopyImageOutlivesSourceAndBytesRoundTrip()
    {
        Image source = Utility.ByteArrayToImage(PngBytes());
        Image copy = Utility.DeepCopyImage(source);
        // Disposing the source before reading the copy proves that the copy does not rely on the
        // source's pixel data.
        source.Dispose();
        AssertPixels(copy);
        // Encodes the copy back to bytes and decodes it again, so both Utility directions are
        // exercised on the same pixels.
        AssertPixels(Utility.ByteArrayToImage(Utility.ImageToByteArray(copy)));
    }

    [Fact]
    public void ByteArrayToIconReadsSavedIcon()
    {
        MemoryStream mem = new MemoryStream();
        using (Bitmap bmp = new Bitmap(16, 16))
        {
            // GetHicon builds a 16 by 16 icon from the bitmap, and Icon.Save writes it in icon
            // file format for ByteArrayToIcon to read back.
            Icon.FromHandle(bmp.GetHicon()).Save(mem);
        }
        Assert.Equal(new Size(16, 16), Utility.ByteArrayToIcon(mem.ToArray()).Size);
    }

    /// <summary>
    /// Every reference member is set, and each array holds distinct values, so the copy test can
    /// tell a shared object from a copied one.
    /// </summary>
    static ProductRecord FullProduct()
    {
        byte[] png = PngBytes();
        ProductRecord p = new ProductRecord("A", "Starter");
        p.NumModels = 1;
        p.ModelList = new ModelRecord[] { new ModelRecord() };
        p.MaxFLCDialogValues = new DialogValuesRecord();
        p.SelectModelDialogValues = new DialogValuesRecord();
        p.ProductImages = new ProductImageRecord();
        p.ProductImages.ProductImage = Utility.ByteArrayToImage(png);
        p.ProductImages.DefaultButtonImage = Utility.ByteArrayToImage(png);
        p.ProductImages.MouseOverButtonImage = Utility.ByteArrayToImage(png);
        p.ProductImages.PressedButtonImage = Utility.ByteArrayToImage(png);
        p.ProductImages.ManualBtnPos = true;
        p.ProductImages.ButtonPos = new Point(4, 5);
        p.CalcTabOrderList = new List<string> { "tab1", "tab2" };
        ApplicationRecord app = new ApplicationRecord();
        app.StartCurrentValues = new double[] { 3.5, 3.0, 2.5, 2.0 };
        app.StartTimeValues = new int[] { 10, 20, 30, 40 };
        app.StopTimeValues = new int[] { 1, 2, 3, 4 };
        app.NameTranslations = new List<string> { "Pump" };
        p.Applications = new List<ApplicationRecord> { app };
        p.ApplicationCultures = new List<CultureInfo> { new CultureInfo("en-GB") };
        p.ProductVoltages = new List<ProductVoltageRange> { new ProductVoltageRange { VoltageMin = 200, VoltageMax = 440 } };
        p.ProductVoltages2 = new List<ProductVoltageRange2> { new ProductVoltageRange2 { VoltageMin2 = 500, VoltageMax2 = 690 } };
        p.ProductVoltages2_ToolTip = new List<ProductTooltipText> { new ProductTooltipText { VoltageMin2_ToolTip = "min", VoltageMax2_ToolTip = "max" } };
        return p;
    }

    [Fact]
    public void ProductCopyIsDeepAndKeepsNulls()
    {
        ProductRecord p = FullProduct();
        // Equal and NotSame checks come first; the later mutation of the copy is what proves that
        // lists and arrays are not shared, because Assert.Equal only compares elements.
        ProductRecord c = new ProductRecord(p);

        Assert.Equal("A", c.DistributorCode);
        Assert.Equal("Starter", c.ProductName);
        Assert.Equal(1, c.NumModels);
        Assert.NotSame(p.ModelList[0], c.ModelList[0]);
        Assert.NotSame(p.MaxFLCDialogValues, c.MaxFLCDialogValues);
        Assert.NotSame(p.SelectModelDialogValues, c.SelectModelDialogValues);
        Assert.NotSame(p.ProductImages.ProductImage, c.ProductImages.ProductImage);
        AssertPixels(c.ProductImages.ProductImage);
        AssertPixels(c.ProductImages.DefaultButtonImage);
        AssertPixels(c.ProductImages.MouseOverButtonImage);
        AssertPixels(c.ProductImages.PressedButtonImage);
        Assert.True(c.ProductImages.ManualBtnPos);
        Assert.Equal(new Point(4, 5), c.ProductImages.ButtonPos);
        Assert.Equal(p.CalcTabOrderList, c.CalcTabOrderList);
        Assert.Equal(p.Applications[0].StartCurrentValues, c.Applications[0].StartCurrentValues);
        Assert.Equal(p.Applications[0].StartTimeValues, c.Applications[0].StartTimeValues);
        Assert.Equal(p.Applications[0].StopTimeValues, c.Applications[0].StopTimeValues);
        Assert.Equal(p.Applications[0].NameTranslations, c.Applications[0].NameTranslations);
        Assert.Equal(p.ApplicationCultures, c.ApplicationCultures);
        Assert.Equal(440, c.ProductVoltages[0].VoltageMax);
        Assert.Equal(500, c.ProductVoltages2[0].VoltageMin2);
        Assert.Equal("max", c.ProductVoltages2_ToolTip[0].VoltageMax2_ToolTip);

        // Changes one item in every member of the copy, so each assertion that follows on the
        // original shows that that member was deep-copied.
        c.ModelList[0] = null;
        c.CalcTabOrderList.Add("tab3");
        c.Applications[0].StartCurrentValues[0] = 9;
        c.Applications[0].StartTimeValues[0] = 9;
        c.Applications[0].StopTimeValues[0] = 9;
        c.Applications[0].NameTranslations.Add("Fan");
        c.Applications.Add(new ApplicationRecord());
        c.ApplicationCultures.Clear();
        c.ProductVoltages[0].VoltageMax = 9;
        c.ProductVoltages2[0].VoltageMin2 = 9;
        c.ProductVoltages2_ToolTip[0].VoltageMax2_ToolTip = "changed";
        // The copy's image is disposed here, and the AssertPixels call on the original below shows
        // that the two images are separate objects.
        c.ProductImages.ProductImage.Dispose();

        Assert.NotNull(p.ModelList[0]);
        Assert.Equal(2, p.CalcTabOrderList.Count);
        Assert.Single(p.Applications);
        Assert.Equal(3.5, p.Applications[0].StartCurrentValues[0]);
        Assert.Equal(10, p.Applications[0].StartTimeValues[0]);
        Assert.Equal(1, p.Applications[0].StopTimeValues[0]);
        Assert.Single(p.Applications[0].NameTranslations);
        Assert.Single(p.ApplicationCultures);
        Assert.Equal(440, p.ProductVoltages[0].VoltageMax);
        Assert.Equal(500, p.ProductVoltages2[0].VoltageMin2);
        Assert.Equal("max", p.ProductVoltages2_ToolTip[0].VoltageMax2_ToolTip);
        AssertPixels(p.ProductImages.ProductImage);

        // A product built only from code and name must copy with its optional members still null,
        // not turned into empty collections.
        ProductRecord bare = new ProductRecord(new ProductRecord("B", "Bare"));
        Assert.Equal("B", bare.DistributorCode);
        Assert.Null(bare.ModelList);
        Assert.Null(bare.ProductImages);
        Assert.Null(bare.CalcTabOrderList);
        Assert.Null(bare.Applications);
        Assert.Null(bare.ApplicationCultures);
        Assert.Null(bare.ProductVoltages);
        Assert.Null(bare.ProductVoltages2);
        Assert.Null(bare.ProductVoltages2_ToolTip);
    }

    [Fact]
    public void PlatformKeepsCopiesOfExactDistributorCode()
    {
        // The lowercase "a" product checks that matching is case-sensitive, and the second "A"
        // checks that more than one match is kept in source order.
        PlatformRecord all = new PlatformRecord("All");
        all.ProductList = new ProductRecord[] {
            new ProductRecord("A", "One"), new ProductRecord("a", "Lower"),
            new ProductRecord("B", "Other"), new ProductRecord("A", "Two") };

        PlatformRecord mine = new PlatformRecord(all, "A");
        Assert.Equal("All", mine.ProjectName);
        Assert.Equal(new[] { "One", "Two" }, Array.ConvertAll(mine.ProductList, p => p.ProductName));
        // Kept products are copies, not the source instances.
        Assert.NotSame(all.ProductList[0], mine.ProductList[0]);

        // No match gives an empty array, but a source with a null ProductList gives null, so
        // callers must check for both.
        Assert.Empty(new PlatformRecord(all, "C").ProductList);
        Assert.Null(new PlatformRecord(new PlatformRecord("Empty"), "A").ProductList);
    }

    [Fact]
    public void LanguageCopyHasOwnDistributorList()
    {
        LanguageRecord l = new LanguageRecord(new CultureInfo("de-DE"));
        l.Distributors = new List<string> { "A", "B" };
        LanguageRecord c = new LanguageRecord(l);
        Assert.Equal("de-DE", c.LanguageCulture.Name);
        Assert.Equal(l.Distributors, c.Distributors);
        // Adding to the copy's list leaves the original with its two entries, so the list itself
        // was copied.
        c.Distributors.Add("C");
        Assert.Equal(2, l.Distributors.Count);
    }

    [Fact]
    public void DataBaseRoundTripsThroughBinaryFormatter()
    {
        // One entry per collection, with FullProduct inside ProductDB, so images, cultures and
        // nested records all pass through the formatter.
        wsDataBase db = new wsDataBase();
        db.Distributor = new DistributorRecord();
        db.DistributorDB = new ArrayList { "A" };
        db.ProductDB = new ArrayList { FullProduct() };
        LanguageRecord l = new LanguageRecord(new CultureInfo("fr-FR"));
        l.Distributors = new List<string> { "A" };
        db.LanguageList = new List<LanguageRecord> { l };
        db.ScrDB = new List<SCRRecord> { new SCRRecord { SCRName = "T1", Rthjc = 0.05 } };
        db.CalcMaxFLCDB = new List<CalcMaxFLCRecord> { new CalcMaxFLCRecord { Name = "C1", Bypassed = true, StartCurrent = 3.5 } };
        db.MaxFLCScrHsDB = new List<MaxFLCScrHsRecord> { new MaxFLCScrHsRecord { Name = "M1", SCRName = "T1", HeatsinkName = "H1" } };

        MemoryStream mem = new MemoryStream();
        new BinaryFormatter().Serialize(mem, db);
        // The stream is rewound because Serialize leaves the position at the end, where
        // Deserialize would find no data.
        mem.Position = 0;
        wsDataBase back = (wsDataBase)new BinaryFormatter().Deserialize(mem);

        Assert.NotNull(back.Distributor);
        Assert.Equal("A", back.DistributorDB[0]);
        ProductRecord p = (ProductRecord)back.ProductDB[0];
        Assert.Equal("Starter", p.ProductName);
        Assert.NotNull(p.ModelList[0]);
        Assert.NotNull(p.MaxFLCDialogValues);
        Assert.NotNull(p.SelectModelDialogValues);
        AssertPixels(p.ProductImages.ProductImage);
        // Index 3 is the last start current set in FullProduct, so the whole array survived the
        // round trip.
        Assert.Equal(2.0, p.Applications[0].StartCurrentValues[3]);
        Assert.Equal("fr-FR", back.LanguageList[0].LanguageCulture.Name);
        Assert.Equal(new[] { "A" }, back.LanguageList[0].Distributors);
        Assert.Equal("T1", back.ScrDB[0].SCRName);
        Assert.Equal(0.05, back.ScrDB[0].Rthjc);
        Assert.True(back.CalcMaxFLCDB[0].Bypassed);
        Assert.Equal(3.5, back.CalcMaxFLCDB[0].StartCurrent);
        Assert.Equal("H1", back.MaxFLCScrHsDB[0].HeatsinkName);
    }
}
