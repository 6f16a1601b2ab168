/*
 * Holds an in-memory data model of platforms, products, applications, voltages, languages,
 * heatsinks, SCR values and max-FLC calculation inputs, plus helpers that turn images into bytes
 * and back. Records with copy constructors copy by building new arrays and lists and calling each
 * nested record's own copy constructor, so edits to a copy stay out of the source. Images are
 * copied by encoding them to bytes and decoding new Image objects. PlatformRecord's copy
 * constructor keeps only the products of one distributor code and passes each to ProductRecord's
 * copy constructor, which copies models, dialog values, images, applications, voltage ranges and
 * tooltips in turn. wsDataBase gathers the top-level lists, and every list property stores and
 * returns the caller's reference without copying it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace WinStartLibrary
{
    /// <summary>
    /// Static helpers that move images and icons between Image or Icon objects and byte arrays
    /// through MemoryStream; the decode helpers never dispose their stream, because GDI+ keeps
    /// reading from it for as long as the decoded image lives.
    /// </summary>
    [Serializable]
    public static class Utility
    {
        /// <summary>
        /// Encodes into a first stream, then decodes from a second stream built over ToArray's
        /// fresh copy of the bytes, so the result depends on neither the source image nor the first
        /// stream.
        /// </summary>
        public static System.Drawing.Image DeepCopyImage(System.Drawing.Image imageIn)
        {
            /*
             * Do a deep copy of an Image.
             */

            MemoryStream mem = new MemoryStream();
            // RawFormat keeps the source encoding, so a JPEG source is written and read back as
            // JPEG; a null imageIn throws NullReferenceException here.
            imageIn.Save(mem, imageIn.RawFormat);

            /*
             * NB: Keep the MemoryStream open. It is good practice to use using, 
             * but if Image.FromStream closes the MemoryStream, then the returned
             * Image is unusable. Therefore it is important NOT to close the stream.
             */
            return System.Drawing.Image.FromStream(
                new MemoryStream(
                mem.ToArray()));
        }

        /// <summary>
        /// Returns only the bytes actually written, because ToArray trims to the stream length
        /// rather than exposing its larger internal buffer; the format is the image's RawFormat.
        /// </summary>
        public static byte[] ImageToByteArray(System.Drawing.Image imageIn)
        {
            MemoryStream mem = new MemoryStream();
            imageIn.Save(mem, imageIn.RawFormat);
            return mem.ToArray();
        }

        /// <summary>
        /// The MemoryStream wraps the caller's array itself rather than a copy, and the image keeps
        /// reading from that stream, so the array's contents must stay as they are while the image
        /// is in use.
        /// </summary>
        public static System.Drawing.Image ByteArrayToImage(byte[] byteArrayIn)
        {
            /*
             * WARNING: How it works ...
             * 
             * Image.FromStream doesn't make a copy of the image in the stream - it just points
             * to the image in the stream's memory. That's why this method doesn't
             * call DeepCopyImage to return an 'owned' Image.
             */
            return Image.FromStream(
                new MemoryStream(byteArrayIn));
        }

        /// <summary>
        /// Same pattern as ByteArrayToImage: the icon is read from a stream that wraps the caller's
        /// array directly and is never disposed.
        /// </summary>
        public static System.Drawing.Icon ByteArrayToIcon(byte[] byteArrayIn)
        {
            /*
             * WARNING: How it works ...
             * 
             * Icon.Clone or Image.FromStream doesn't make a copy of the image in the stream - it just points
             * to the image in the stream's memory. 
             */
            return new Icon(
                new MemoryStream(byteArrayIn));
        }
    }

    /// <summary>
    /// Public-field record of a product picture, three button-state pictures and a button position;
    /// any image field may be null, and the copy constructor keeps nulls as null.
    /// </summary>
    [Serializable]
    public class ProductImageRecord
    {
        public System.Drawing.Image ProductImage;

        public bool ManualBtnPos;
        public System.Drawing.Point ButtonPos;

        public System.Drawing.Image DefaultButtonImage;
        public System.Drawing.Image MouseOverButtonImage;
        public System.Drawing.Image PressedButtonImage;

        /// <summary>
        /// Gives the copy its own Image objects: each non-null image is encoded with
        /// ImageToByteArray and decoded with ByteArrayToImage, so disposing either record's images
        /// leaves the other's usable. A null obj throws NullReferenceException on the first field
        /// read.
        /// </summary>
        public ProductImageRecord(ProductImageRecord obj)
        {
            System.Drawing.Image img;

            /* NB: Images don't have a copy constructor - 
             *     so have to convert to byte array
             */
            img = obj.ProductImage;
            // The null check is needed because ImageToByteArray calls Save on its argument, which
            // would throw for a missing image.
            if (img != null)
            {
                byte[] binaryImage = Utility.ImageToByteArray(img);
                this.ProductImage = Utility.ByteArrayToImage(binaryImage);
            }

            this.ManualBtnPos = obj.ManualBtnPos;
            // Point is a struct, so this assignment copies the value and later changes to
            // obj.ButtonPos do not reach the copy.
            this.ButtonPos = obj.ButtonPos;

            img = obj.DefaultButtonImage;
            if (img != null)
            {
                byte[] binaryImage = Utility.ImageToByteArray(img);
                this.DefaultButtonImage = Utility.ByteArrayToImage(binaryImage);
            }

            img = obj.MouseOverButtonImage;
            if (img != null)
            {
                byte[] binaryImage = Utility.ImageToByteArray(img);
                this.MouseOverButtonImage = Utility.ByteArrayToImage(binaryImage);
            }

            img = obj.PressedButtonImage;
            if (img != null)
            {
                byte[] binaryImage = Utility.ImageToByteArray(img);
                this.PressedButtonImage = Utility.ByteArrayToImage(binaryImage);
            }
        }

        public ProductImageRecord()
        {
        }
    }

    /// <summary>
    /// Per-application data: start current values, start and stop time values, and translated
    /// names, each held in a private field behind a property; every field is null until set.
    /// </summary>
    [Serializable]
    public class ApplicationRecord
    {
        /// <summary>
        /// Four consecutive index constants, 0 to 3, with a count of 4; these are static fields
        /// rather than const or readonly, and nothing in this class ties them to the lengths of the
        /// arrays below.
        /// </summary>
        public static int APP_VALUES_60A = 0;
        public static int APP_VALUES_60_199A = 1;
        public static int APP_VALUES_200_584A = 2;
        public static int APP_VALUES_584A = 3;
        public static int APP_RANGE_COUNT = 4;

        private double[] startCurrentValues;
        private int[] startTimeValues;
        private int[] stopTimeValues;
        private List<string> nameTranslations;

        /// <summary>
        /// Copies each array element by element into a new array of the same length, so a change to
        /// the copy's array leaves the source untouched. A null array stays null and an empty one
        /// gives an empty one; for example, a startTimeValues of {5, 10} gives a new array {5, 10}.
        /// </summary>
        public ApplicationRecord(ApplicationRecord obj)
        {
            int i;

            if (obj.startCurrentValues != null)
            {
                this.startCurrentValues = new double[obj.startCurrentValues.Length];
                for (i = 0; i < obj.startCurrentValues.Length; i++)
                {
                    this.startCurrentValues[i] = obj.startCurrentValues[i];
                }
            }

            if (obj.startTimeValues != null)
            {
                this.startTimeValues = new int[obj.startTimeValues.Length];
                for (i = 0; i < obj.startTimeValues.Length; i++)
                {
                    this.startTimeValues[i] = obj.startTimeValues[i];
                }
            }

            if (obj.stopTimeValues != null)
            {
                this.stopTimeValues = new int[obj.stopTimeValues.Length];
                for (i = 0; i < obj.stopTimeValues.Length; i++)
                {
                    this.stopTimeValues[i] = obj.stopTimeValues[i];
                }
            }

            if (obj.nameTranslations != null)
            {
                // Strings are immutable, so a new list holding the same string references is
                // already a fully independent copy.
                this.nameTranslations = new List<string>(obj.nameTranslations);
            }
        }

        public ApplicationRecord()
        {
        }

        /* Properties */

        public double[] StartCurrentValues
        {
            // The setter stores the caller's array itself and the getter returns the stored one,
            // so outside code can change the record's contents through either; only the copy
            // constructor breaks that sharing.
            set { startCurrentValues = value; }
            get { return startCurrentValues; }
        }

        public int[] StartTimeValues
        {
            set { startTimeValues = value; }
            get { return startTimeValues; }
        }

        public int[] StopTimeValues
        {
            set { stopTimeValues = value; }
            get { return stopTimeValues; }
        }

        public List<string> NameTranslations
        {
            set { nameTranslations = value; }
            get { return nameTranslations; }
        }
    }

    /// <summary>
    /// A pair of integer bounds, both 0 until set; nothing here keeps VoltageMin at or below
    /// VoltageMax.
    /// </summary>
    [Serializable]
    public class ProductVoltageRange
    {
        int          vMin;
        int          vMax;


        /// <summary>
        /// Two ints are copied by value, so the copy is fully independent; a null obj throws
        /// NullReferenceException.
        /// </summary>
        public ProductVoltageRange(ProductVoltageRange obj)
        {
            this.vMin = obj.vMin;
            this.vMax = obj.vMax;
        }

        public ProductVoltageRange()
        {
        }

        /* Properties */

        /* Minimum voltage */
        public int VoltageMin
        {
            set { vMin = value; }
            get { return vMin; }
        }

        /* Maximum voltage */
        public int VoltageMax
        {
            set { vMax = value; }
            get { return vMax; }
        }
    }

    /// <summary>
    /// Same shape as ProductVoltageRange but a separate type, kept in its own list on ProductRecord
    /// so the two sets of bounds never mix.
    /// </summary>
    [Serializable]
    public class ProductVoltageRange2
    {
        int          vMin2;
        int          vMax2;


        public ProductVoltageRange2(ProductVoltageRange2 obj)
        {
            this.vMin2 = obj.vMin2;
            this.vMax2 = obj.vMax2;
        }

        public ProductVoltageRange2()
        {
        }

        public int VoltageMin2
        {
            set { vMin2 = value; }
            get { return vMin2; }
        }

        public int VoltageMax2
        {
            set { vMax2 = value; }
            get { return vMax2; }
        }
    }

    /// <summary>
    /// Two tooltip strings paired with the second voltage range; copying the references in the copy
    /// constructor is enough because strings cannot change.
    /// </summary>
    [Serializable]
    public class ProductTooltipText
    {
        string vMin2_ToolTip;
        string vMax2_ToolTip;

        public ProductTooltipText(ProductTooltipText obj)
        {
            this.vMin2_ToolTip = obj.vMin2_ToolTip;
            this.vMax2_ToolTip = obj.vMax2_ToolTip;
        }

        public ProductTooltipText()
        {
        }

        /* Properties */

        /* Minimum tooltip */
        public string VoltageMin2_ToolTip
        {
            set { vMin2_ToolTip = value; }
            get { return vMin2_ToolTip; }
        }

        /* Maximum tooltip */
        public string VoltageMax2_ToolTip
        {
            set { vMax2_ToolTip = value; }
            get { return vMax2_ToolTip; }
        }
    }

    /// <summary>
    /// Has no fields, so its copy constructor ignores obj; when ProductRecord copies a ModelList
    /// that holds a null element, the copy gets a new empty record in that slot instead of
    /// throwing.
    /// </summary>
    [Serializable]
    public class ModelRecord
    {
        public ModelRecord(ModelRecord obj)
        {
        }

        public ModelRecord()
        {
        }
    }

    /// <summary>
    /// Like ModelRecord, it has no state, and its copy constructor produces an empty record
    /// whatever obj is, null included.
    /// </summary>
    [Serializable]
    public class DialogValuesRecord
    {
        public DialogValuesRecord(DialogValuesRecord obj)
        {
        }

        public DialogValuesRecord()
        {
        }
    }

    /// <summary>
    /// One product of one distributor: public fields for identity, models, dialog values, images
    /// and calculator tab order, plus private lists for applications, cultures, voltage ranges and
    /// tooltips behind properties.
    /// </summary>
    [Serializable]
    public class ProductRecord
    {
        public string           DistributorCode;
        public string           ProductName;
        /// <summary>
        /// Kept as a separate number; nothing in this class checks it against ModelList.Length, and
        /// both are copied independently.
        /// </summary>
        public int              NumModels;
        public ModelRecord[]    ModelList;
        public DialogValuesRecord MaxFLCDialogValues;
        public DialogValuesRecord SelectModelDialogValues;
        public ProductImageRecord ProductImages;
        public List<string>     CalcTabOrderList;

        List<ApplicationRecord> applications;
        List<CultureInfo>       applicationCultures;
        List<ProductVoltageRange> productVoltages;
        List<ProductVoltageRange2> productVoltages2;
        List<ProductTooltipText> productVoltages2_ToolTip;


        /// <summary>
        /// Builds a copy in which each nested record, array and list is new, apart from
        /// applicationCultures, whose CultureInfo objects are shared. A member that is null in obj
        /// is left null here, and a null obj throws NullReferenceException.
        /// </summary>
        public ProductRecord(ProductRecord obj)
        {
            int i;

            this.DistributorCode = obj.DistributorCode;
            this.ProductName     = obj.ProductName;
            this.NumModels = obj.NumModels;

            if (obj.ModelList != null)
            {
                this.ModelList = new ModelRecord[obj.ModelList.Length];
                for (i = 0; i < obj.ModelList.Length; i++)
                {
                    // Each element goes through ModelRecord's copy constructor, so the new array
                    // has the same length and no element shared with the source.
                    this.ModelList[i] = new ModelRecord(obj.ModelList[i]);
                }
            }

            if (obj.MaxFLCDialogValues != null)
            {
                this.MaxFLCDialogValues = new DialogValuesRecord(obj.MaxFLCDialogValues);
            }

            if (obj.SelectModelDialogValues != null)
            {
                this.SelectModelDialogValues = new DialogValuesRecord(obj.SelectModelDialogValues);
            }

            if (obj.ProductImages != null)
            {
                this.ProductImages = new ProductImageRecord(obj.ProductImages);
            }

            if (obj.CalcTabOrderList != null)
            {
                this.CalcTabOrderList = new List<string>(obj.CalcTabOrderList);
            }

            if (obj.applications != null)
            {
                // Each application goes through ApplicationRecord's copy constructor; for example,
                // two source applications give two new records, each with its own arrays.
                applications = new List<ApplicationRecord>();
                foreach (ApplicationRecord app in obj.applications)
                {
                    /* Make copies */
                    applications.Add(new ApplicationRecord(app));
                }
            }

            if (obj.applicationCultures != null)
            {
                // The list is new, but it holds the same CultureInfo objects as the source.
                applicationCultures = new List<CultureInfo>(obj.applicationCultures);
            }

            if (obj.productVoltages != null)
            {
                // Each range is copied through its own copy constructor, so changing a bound on
                // the copy leaves the source range unchanged.
                productVoltages = new List<ProductVoltageRange>();
                foreach (ProductVoltageRange pvr in obj.productVoltages)
                {
                    productVoltages.Add(new ProductVoltageRange(pvr));
                }
            }

            if (obj.productVoltages2 != null)
            {
                productVoltages2 = new List<ProductVoltageRange2>();
                foreach (ProductVoltageRange2 pvr2 in obj.productVoltages2)
                {
                    productVoltages2.Add(new ProductVoltageRange2(pvr2));
                }
            }

            if (obj.productVoltages2_ToolTip != null)
            {
                // A new tooltip record per source entry, keeping the same order as the source
                // list.
                productVoltages2_ToolTip = new List<ProductTooltipText>();
                foreach (ProductTooltipText tooltip in obj.productVoltages2_ToolTip)
                {
                    productVoltages2_ToolTip.Add(new ProductTooltipText(tooltip));
                }
            }
        }

        /// <summary>
        /// Sets only the two identity strings; NumModels starts at 0 and every array, list and
        /// nested record stays null until it is assigned.
        /// </summary>
        public ProductRecord(string DistCode, string ProdName)
        {
            DistributorCode = DistCode;
            ProductName = ProdName;
        }

        /* Properties */

        public List<ApplicationRecord> Applications
        {
            // Stores and returns the caller's list itself, so items added through either reference
            // appear in both.
            set { applications = value; }
            get { return applications; }
        }

        public List<CultureInfo> ApplicationCultures
        {
            set { applicationCultures = value; }
            get { return applicationCultures; }
        }

        public List<ProductVoltageRange> ProductVoltages
        {
            set { productVoltages = value; }
            get { return productVoltages; }
        }

        public List<ProductVoltageRange2> ProductVoltages2
        {
            set { productVoltages2 = value; }
            get { return productVoltages2; }
        }

        public List<ProductTooltipText> ProductVoltages2_ToolTip
        {
            set { productVoltages2_ToolTip = value; }
            get { return productVoltages2_ToolTip; }
        }
    }

    /* A 'Project' in this software is simply an implementation of a
     * distributor's platform; it has a name and consists of a set
     * of 'products'
     */
    [Serializable]
    public class PlatformRecord
    {
        public string       ProjectName;
        public ProductRecord[]  ProductList;
        /// <summary>
        /// The filtering copy constructor does not copy these two fields, so a copy starts with
        /// RecordChanged false and DateSaved at DateTime.MinValue.
        /// </summary>
        public bool         RecordChanged;
        public DateTime     DateSaved;

        /// <summary>
        /// Copies only the products whose DistributorCode equals distributorCode, keeping their
        /// order. For example, products coded A, B, A with distributorCode A give a two-element
        /// ProductList of copies of the first and third. A null ProductList stays null, a null
        /// element in it throws, and no match gives an empty array.
        /// </summary>
        public PlatformRecord(PlatformRecord obj, string distributorCode)
        {
            this.ProjectName = obj.ProjectName;

            if (obj.ProductList != null)
            {
                /* Need to count the number of products for given distributor code */
                List<ProductRecord> tmpList = new List<ProductRecord>();
                foreach (ProductRecord prod in obj.ProductList)
                {
                    // String == compares values ordinally and case-sensitively, so "abc" does not
                    // match "ABC", and a null distributorCode matches only products whose code is
                    // null.
                    if (prod.DistributorCode == distributorCode)
                    {
                        tmpList.Add(prod);
                    }
                }

                // The matches are gathered first so that the array can be sized exactly before
                // each one is deep-copied through ProductRecord's copy constructor.
                this.ProductList = new ProductRecord[tmpList.Count];
                for (int i = 0; i < tmpList.Count; i++)
                {
                    this.ProductList[i] = new ProductRecord(tmpList[i]);
                }
            }
        }

        /// <summary>
        /// Leaves ProductList null, so code that reads it must handle null until products are
        /// assigned.
        /// </summary>
        public PlatformRecord(string Name)
        {
            ProjectName = Name;
        }
    }

    /*
     * distributor may list multiple languages; languages may link to multiple distributors
     */
    [Serializable]
    public class LanguageRecord
    {
        /// <summary>
        /// The language's culture and the distributor codes linked to it; one distributor code may
        /// appear in several LanguageRecord entries.
        /// </summary>
        CultureInfo languageCulture;
        List<string> distributors;

        /// <summary>
        /// Needs both languageCulture and distributors to be non-null, or it throws
        /// NullReferenceException. The culture is rebuilt from its name, so the copy gets a new
        /// CultureInfo object for the same culture, and the distributor strings are copied into a
        /// new list.
        /// </summary>
        public LanguageRecord(LanguageRecord obj)
        {
            this.languageCulture = new CultureInfo(obj.languageCulture.Name);
            this.distributors = new List<string>();
            foreach (string dist in obj.distributors)
            {
                this.distributors.Add(dist);
            }
        }

        /// <summary>
        /// Stores the given culture reference and leaves distributors null; it must be assigned
        /// before this record is passed to the copy constructor.
        /// </summary>
        public LanguageRecord(CultureInfo culture)
        {
            this.languageCulture = culture;
        }

        /* Properties */

        public CultureInfo LanguageCulture
        {
            // The setter stores the given references without copying them, so the caller and this
            // record share them.
            set { languageCulture = value; }
            get { return languageCulture; }
        }

        public List<string> Distributors
        {
            set { distributors = value; }
            get { return distributors; }
        }
    }

    /// <summary>
    /// Named heatsink values, null or 0 until set; it has no copy constructor, so a holder shares
    /// the same instance with anyone it hands it to.
    /// </summary>
    [Serializable]
    public class HeatsinkRecord
    {
        string  heatsinkName;
        string  description;
        double  rthha;
        double  mass;

        public HeatsinkRecord()
        {
        }

        /* Properties */

        public string HeatsinkName
        {
            set { heatsinkName = value; }
            get { return heatsinkName; }
        }

        public string Description
        {
            set { description = value; }
            get { return description; }
        }

        public double Rthha
        {
            set { rthha = value; }
            get { return rthha; }
        }

        public double Mass
        {
            set { mass = value; }
            get { return mass; }
        }
    }

    /// <summary>
    /// A flat bag of an SCR name and named doubles, all 0 until set. Every property only stores or
    /// reads its field, so nothing here derives values or keeps any relation between them, such as
    /// among Rjc1 to Rjc5 or Cjc1 to Cjc5.
    /// </summary>
    [Serializable]
    public class SCRRecord
    {
        string  scrName;
        double  rthjc;
        double  cthjc;
        double  rthch;
        double  cthch;
        double  rthha;
        double  cthha;
        double  vto;
        double  rt;
        double  formFactor;
        double  tj;
        double  dtLimit;
        double  dtjMax;
        double  busbarCarryLimit;
        double  bypassOverloadLimit;
        double  bypassCarryLimit;
        double  itsmLimit;
        double  itsmLimit_threshold;
        double  scr_risk_factor;
        double  maxAllowedFLCFromLimits;
        double  maxRMSCurrent;
        double  maxAVCurrent;
        double  maxCurrent;
        double  refPower;
        double  stop_scale_factor;
        double  rjc1;
        double  rjc2;
        double  rjc3;
        double  rjc4;
        double  rjc5;
        double  cjc1; 
        double  cjc2; 
        double  cjc3; 
        double  cjc4; 
        double  cjc5;
        double  percent100_60c_busbarcarry_limit;


        public SCRRecord()
        {
        }

        /* Properties */

        public string SCRName
        {
            set { scrName = value; }
            get { return scrName; }
        }

        public double Rthjc
        {
            set { rthjc = value; }
            get { return rthjc; }
        }

        public double Cthjc
        {
            set { cthjc = value; }
            get { return cthjc; }
        }

        public double Rthch
        {
            set { rthch = value; }
            get { return rthch; }
        }

        public double Cthch
        {
            set { cthch = value; }
            get { return cthch; }
        }

        public double Rthha
        {
            set { rthha = value; }
            get { return rthha; }
        }

        public double Cthha
        {
            set { cthha = value; }
            get { return cthha; }
        }

        public double VTO
        {
            set { vto = value; }
            get { return vto; }
        }

        public double RT
        {
            set { rt = value; }
            get { return rt; }
        }

        public double FormFactor
        {
            set { formFactor = value; }
            get { return formFactor; }
        }

        public double TJ
        {
            set { tj = value; }
            get { return tj; }
        }

        public double DTLimit
        {
            set { dtLimit = value; }
            get { return dtLimit; }
        }

        public double DTjMax
        {
            set { dtjMax = value; }
            get { return dtjMax; }
        }

        public double BusbarCarryLimit
        {
            set { busbarCarryLimit = value; }
            get { return busbarCarryLimit; }
        }

        public double ByPassOverloadLimit
        {
            set { bypassOverloadLimit = value; }
            get { return bypassOverloadLimit; }
        }

        public double BypassCarryLimit
        {
            set { bypassCarryLimit = value; }
            get { return bypassCarryLimit; }
        }

        public double ITSMLimit
        {
            set { itsmLimit = value; }
            get { return itsmLimit; }
        }

        public double ITSMLimit_Threshold
        {
            set { itsmLimit_threshold = value; }
            get { return itsmLimit_threshold; }
        }

        public double SRC_Risk_Factor
        {
            set { scr_risk_factor = value; }
            get { return scr_risk_factor; }
        }

        public double MaxAllowedFLCFromLimits
        {
            set { maxAllowedFLCFromLimits = value; }
            get { return maxAllowedFLCFromLimits; }
        }

        public double MaxRMSCurrent
        {
            set { maxRMSCurrent = value; }
            get { return maxRMSCurrent; }
        }

        public double MaxAVCurrent
        {
            set { maxAVCurrent = value; }
            get { return maxAVCurrent; }
        }

        public double MaxCurrent
        {
            set { maxCurrent = value; }
            get { return maxCurrent; }
        }

        public double RefPower
        {
            set { refPower = value; }
            get { return refPower; }
        }

        public double Stop_Scale_Factor
        {
            set { stop_scale_factor = value; }
            get { return stop_scale_factor; }
        }

        public double Rjc1
        {
            set { rjc1 = value; }
            get { return rjc1; }
        }

        public double Rjc2
        {
            set { rjc2 = value; }
            get { return rjc2; }
        }

        public double Rjc3
        {
            set { rjc3 = value; }
            get { return rjc3; }
        }

        public double Rjc4
        {
            set { rjc4 = value; }
            get { return rjc4; }
        }

        public double Rjc5
        {
            set { rjc5 = value; }
            get { return rjc5; }
        }

        public double Cjc1
        {
            set { cjc1 = value; }
            get { return cjc1; }
        }

        public double Cjc2
        {
            set { cjc2 = value; }
            get { return cjc2; }
        }

        public double Cjc3
        {
            set { cjc3 = value; }
            get { return cjc3; }
        }

        public double Cjc4
        {
            set { cjc4 = value; }
            get { return cjc4; }
        }

        public double Cjc5
        {
            set { cjc5 = value; }
            get { return cjc5; }
        }

        public double Percent100_60c_Busbarcarry_Limit
        {
            set { percent100_60c_busbarcarry_limit = value; }
            get { return percent100_60c_busbarcarry_limit; }
        }
    }

    /// <summary>
    /// Named inputs for one max-FLC calculation: six doubles (starts per hour, start current, start
    /// and stop times, ambient temperature, line voltage) plus altitude, and two flags. Each
    /// property only stores or reads its field.
    /// </summary>
    [Serializable]
    public class CalcMaxFLCRecord
    {
        string  name;
        double  startsPerHour;
        double  startCurrent;
        double  startTime;
        double  stopTime;
        double  ambientTemp;
        double  lineVoltage;
        double  altitude;
        /// <summary>
        /// When instances are marshaled to unmanaged code, U1 makes each bool a single byte instead
        /// of the default four-byte Win32 BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.U1)]
        bool    bypassed;
        [MarshalAs(UnmanagedType.U1)]
        bool    insideDelta;

        public CalcMaxFLCRecord()
        {
        }

        /* Properties */

        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public double StartsPerHour
        {
            set { startsPerHour = value; }
            get { return startsPerHour; }
        }

        public double StartCurrent
        {
            set { startCurrent = value; }
            get { return startCurrent; }
        }

        public double StartTime
        {
            set { startTime = value; }
            get { return startTime; }
        }

        public double StopTime
        {
            set { stopTime = value; }
            get { return stopTime; }
        }

        public double AmbientTemp
        {
            set { ambientTemp = value; }
            get { return ambientTemp; }
        }

        public double LineVoltage
        {
            set { lineVoltage = value; }
            get { return lineVoltage; }
        }

        public double Altitude
        {
            set { altitude = value; }
            get { return altitude; }
        }

        public bool Bypassed
        {
            set { bypassed = value; }
            get { return bypassed; }
        }

        public bool InsideDelta
        {
            set { insideDelta = value; }
            get { return insideDelta; }
        }
    }

    /// <summary>
    /// Links a name to an SCR name and a heatsink name by string only; nothing here checks that
    /// those names exist in ScrDB or elsewhere.
    /// </summary>
    [Serializable]
    public class MaxFLCScrHsRecord
    {
        string  name;
        string  scrName;
        string  heatsinkName;

        public MaxFLCScrHsRecord()
        {
        }

        /* Properties */
        
        public string Name
        {
            set { name = value; }
            get { return name; }
        }

        public string SCRName
        {
            set { scrName = value; }
            get { return scrName; }
        }

        public string HeatsinkName
        {
            set { heatsinkName = value; }
            get { return heatsinkName; }
        }
    }

    /// <summary>
    /// Has no members, so wsDataBase.Distributor carries no data beyond being null or not.
    /// </summary>
    [Serializable]
    public class DistributorRecord
    {
        public DistributorRecord()
        {
        }
    }

    /*
     * class representing WinStart DB
     */
    [Serializable]
    public class wsDataBase
    {
        /// <summary>
        /// Untyped ArrayLists hold items as object, so readers must cast them, and nothing here
        /// limits what element types are stored.
        /// </summary>
        public System.Collections.ArrayList DistributorDB;
        public System.Collections.ArrayList ProductDB;
        public DistributorRecord Distributor;
        /// <summary>
        /// Typed lists behind properties, each null until assigned, since the constructor
        /// initialises nothing.
        /// </summary>
        List<LanguageRecord> languageList;
        List<SCRRecord> scrDB;
        List<CalcMaxFLCRecord> calcMaxFLCDB;
        List<MaxFLCScrHsRecord> maxFLCScrHsDB;

        public wsDataBase()
        {
        }

        /* Properties */

        public List<LanguageRecord> LanguageList
        {
            // The setter keeps the caller's list itself, so later changes the caller makes to that
            // list show up in this database.
            set { languageList = value; }
            get { return languageList; }
        }

        public List<SCRRecord> ScrDB
        {
            set { scrDB = value; }
            get { return scrDB; }
        }

        public List<CalcMaxFLCRecord> CalcMaxFLCDB
        {
            set { calcMaxFLCDB = value; }
            get { return calcMaxFLCDB; }
        }

        public List<MaxFLCScrHsRecord> MaxFLCScrHsDB
        {
            set { maxFLCScrHsDB = value; }
            get { return maxFLCScrHsDB; }
        }
    }
}
