/*
 * Builds an in-memory platform of three products, two of them under distributor code "A" and one
 * under "B", all sharing the image file given as the second argument. It then keeps the products
 * whose code matches the first argument and prints each one's name, code, image size and one start
 * current value. MakeProduct supplies every field that Main later reads, so the print loop can
 * index ProductImages and Applications[0] without null checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WinStartLibrary;

namespace WinStartExample
{
    /*
     * Builds a platform with products of several distributors and prints
     * the products kept for the distributor code given on the command line.
     * Usage: Example CODE IMAGE
     */
    class Program
    {
        /// <summary>
        /// Each call decodes its own Image from the shared bytes, so the products never share one
        /// Image object.
        /// </summary>
        static ProductRecord MakeProduct(string code, string name, double startCurrent, byte[] image)
        {
            ProductRecord prod = new ProductRecord(code, name);

            prod.ProductImages = new ProductImageRecord();
            prod.ProductImages.ProductImage = Utility.ByteArrayToImage(image);

            ApplicationRecord app = new ApplicationRecord();
            app.StartCurrentValues = new double[ApplicationRecord.APP_RANGE_COUNT];
            // Values fall by 0.5 per range, so a startCurrent of 3.5 gives 3.5, 3.0, 2.5 and so
            // on, up to APP_RANGE_COUNT entries.
            for (int i = 0; i < ApplicationRecord.APP_RANGE_COUNT; i++)
            {
                app.StartCurrentValues[i] = startCurrent - 0.5 * i;
            }
            prod.Applications = new List<ApplicationRecord> { app };

            return prod;
        }

        static int Main(string[] args)
        {
            // Exit code 2 marks a usage error, and 0 is returned both when products print and when
            // none match.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("Usage: Example CODE IMAGE");
                return 2;
            }

            byte[] image = File.ReadAllBytes(args[1]);
            PlatformRecord all = new PlatformRecord("Example platform");
            all.ProductList = new ProductRecord[] {
                MakeProduct("A", "Pump starter", 3.5, image),
                MakeProduct("B", "Fan starter", 3.0, image),
                MakeProduct("A", "Conveyor starter", 4.0, image) };

            PlatformRecord platform = new PlatformRecord(all, args[0]);
            // The filtered ProductList is never null here because the source list was set above,
            // so only an empty result needs handling.
            if (platform.ProductList.Length == 0)
            {
                Console.WriteLine("No product found for distributor code '{0}'", args[0]);
                return 0;
            }

            foreach (ProductRecord prod in platform.ProductList)
            {
                System.Drawing.Image img = prod.ProductImages.ProductImage;
                Console.WriteLine("{0} ({1}): image {2}x{3}, start current {4}",
                    prod.ProductName, prod.DistributorCode, img.Width, img.Height,
                    prod.Applications[0].StartCurrentValues[ApplicationRecord.APP_VALUES_60A]);
            }
            return 0;
        }
    }
}
