/*
 * Translates a license option, given either as a two-letter code or as a numeric option ID, into a
 * product name, an option name and a new product ID and option ID. Each constructor runs one
 * switch and writes the four public fields directly, so callers read the answer from the fields
 * right after construction. The two constructors are independent and share no state beyond those
 * fields. A miss is not an error: nothing throws, and the fields keep their default values.
 */
namespace LicensingFunctions
{
    /// <summary>
    /// Maps an option code or an option ID to a product name, an option name and updated product
    /// and option IDs.
    /// </summary>
    public class GetClientLicenseInfo
    {
        /// <summary>
        /// Set only by the constructors; public and writable, so any later change comes from the
        /// caller.
        /// </summary>
        public string ProductName;
        public string OptionName;
        /// <summary>
        /// Every listed case sets a nonzero product ID and option ID, so a value of 0 after
        /// construction means the input matched nothing.
        /// </summary>
        public int updatedProductID;
        public int updatedOptionID;

        /// <summary>
        /// Matches only "TS", "TP", "NS" and "NP", case-sensitively. Any other code, null included,
        /// leaves both names null and both IDs 0.
        /// </summary>
        public GetClientLicenseInfo(string _OptCode)
        {
            // C# compares string cases by exact value, so "ts" or "TS " miss. A null code reaches
            // no case and does not throw, since there is no default branch.
            switch (_OptCode)
            {
                // Each code gives the same result as one numeric ID in the other constructor: TS
                // matches 20014, TP 20013, NS 15783 and NP 15650.
                case "TS":
                    updatedProductID = 150544;
                    ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)";
                    OptionName = "Standard, Network Toolkit Client License";
                    updatedOptionID = 10002;
                    break;

                case "TP":
                    updatedProductID = 150544;
                    ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)";
                    OptionName = "Plus, Network Toolkit Client License";
                    updatedOptionID = 10003;
                    break;

                case "NS":
                    updatedProductID = 150544;
                    ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)";
                    OptionName = "Standard, Network Client License";
                    updatedOptionID = 10000;
                    break;

                case "NP":
                    updatedProductID = 150544;
                    ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)";
                    OptionName = "Plus, Network Client License";
                    updatedOptionID = 10001;
                    break;

            }
        }

        /// <summary>
        /// An ID that is not listed leaves the names null and the IDs 0. Several IDs map to one
        /// result: 24207 and 24210 both give option 10010, and 24217 and 24220 both give 10012.
        /// </summary>
        public GetClientLicenseInfo(int OptionID)
        {
            // Every case assigns all four fields, so a match never leaves a partly filled result.
            // Case labels must be unique in C#, so each ID reaches exactly one block, and their
            // order does not matter.
            switch (OptionID)
            {
            // For example, 15783 yields product 150544 and option 10000, the same as the code
            // "NS".
            case 15783:
            
            updatedProductID = 150544;
            ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)" ;
            OptionName = "Standard, Network Client License" ;
            updatedOptionID = 10000 ;
            break;

            case 15650:
            
            updatedProductID = 150544 ;
            ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)" ;
            OptionName = "Plus, Network Client License" ;
            updatedOptionID = 10001 ;
            break;

            case 20014:
            
            updatedProductID = 150544 ;
            ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)" ;
            OptionName = "Standard, Network Toolkit Client License" ;
            updatedOptionID = 10002 ;
            break;

            case 20013:
            
            updatedProductID = 150544 ;
            ProductName = "Loop-Pro Tuner (Allen-Bradley Edition)" ;
            OptionName = "Plus, Network Toolkit Client License"  ;
            updatedOptionID = 10003 ;
            break;

            // From here on, the D3 Loop Optimizer and csTuner entries share product ID 318832 and
            // differ only by option ID and names.
            case 22588:
            
            updatedProductID = 318832 ;
            ProductName = "D3 Loop Optimizer" ;
            OptionName = "Standard, Network Client License" ;
            updatedOptionID = 10005 ;
            break;

            case 22587:
            
            updatedProductID = 318832 ;
            ProductName = "D3 Loop Optimizer" ;
            OptionName = "Plus, Network Client License" ;
            updatedOptionID = 10006 ;
            break;


            // 15788 and 15789 give identical results, as do 15790 and 15791. csTuner option names
            // spell "Std" rather than "Standard", so matching on OptionName text across products
            // would treat them as different.
            case 15788:
            
            updatedProductID = 318832 ;
            ProductName = "csTuner" ;
            OptionName = "Std, Network Client License" ;
            updatedOptionID = 10008 ;
            break;

            case 15789:
            
            updatedProductID = 318832 ;
            ProductName = "csTuner" ;
            OptionName = "Std, Network Client License" ;
            updatedOptionID = 10008 ;
            break;

            case 15790:
            
            updatedProductID = 318832 ;
            ProductName = "csTuner" ;
            OptionName = "Plus, Network Client License" ;
            updatedOptionID = 10009 ;
            break;

            case 15791:
            
            updatedProductID = 318832 ;
            ProductName = "csTuner" ;
            OptionName = "Plus, Network Client License" ;
            updatedOptionID = 10009 ;
            break;
            
            
                    
            // Loop-Pro Tuner uses product 123808, distinct from 150544, which is used for the
            // Allen-Bradley Edition.
            case 24207:
            
            updatedProductID = 123808 ;
            ProductName = "Loop-Pro Tuner" ;
            OptionName = "Std, Network Client License"  ;
            updatedOptionID = 10010 ;
            break;

            // 24212 and 24215 both give option 10011. With the pairs named above, six IDs here
            // collapse onto options 10010, 10011 and 10012.
            case 24212:
            
            updatedProductID = 123808 ;
            ProductName = "Loop-Pro Tuner" ;
            OptionName = "Plus, Network Client License" ;
            updatedOptionID = 10011 ;
            break;

            case 24210:
            
            updatedProductID = 123808 ;
            ProductName = "Loop-Pro Tuner" ;
            OptionName = "Std, Network Client License" ;
            updatedOptionID = 10010 ;
            break;

            // Listed ahead of 24217, which gives the same result; the order has no effect.
            case 24220:
            
            updatedProductID = 123808 ;
            ProductName = "Loop-Pro Tuner" ;
            OptionName = "All, Network Client License" ;
            updatedOptionID = 10012 ;
            break;

            case 24217:
            
            updatedProductID = 123808 ;
            ProductName = "Loop-Pro Tuner" ;
            OptionName = "All, Network Client License" ;
            updatedOptionID = 10012 ;
            break;

            case 24215:
            
            updatedProductID = 123808 ;
            ProductName = "Loop-Pro Tuner" ;
            OptionName = "Plus, Network Client License" ;
            updatedOptionID = 10011 ;
            break;
            

            }
        }
    }
}
