/*
 * Fixed English texts for the user interface, exposed as expression-bodied static properties that
 * return the same literal on every read.
 */
namespace Pegasus.Client.Core.Resources.Localization
{
    /// <summary>The texts shown to the user (English).</summary>
    public static class Strings
    {
        /// <summary>
        /// The App-prefixed names hold application titles, covering both group names such as
        /// Nucleic Acid and Proteins and the single methods within them.
        /// </summary>
        public static string AppNucleicAcid => "Nucleic Acid";
        public static string AppdsDNA => "dsDNA";
        public static string AppssDNA => "ssDNA";
        public static string AppRNA => "RNA";
        public static string AppMicroArray => "Microarray";
        public static string AppCustomDNA => "Custom Factor";
        public static string AppOligoDNA => "Oligo DNA";
        public static string AppOligoRNA => "Oligo RNA";
        public static string AppProteins => "Proteins";
        public static string AppProteinA280 => "Protein A280";
        public static string AppProteinsLabels => "Proteins & Labels";
        public static string AppProteinA205 => "Protein A205";
        public static string AppProteinBCA => "Protein BCA";
        public static string AppProteinBradford => "Protein Bradford";
        public static string AppProteinLowry => "Protein Lowry";
        public static string AppProteinPierce660 => "Protein Pierce 660";
        public static string AppCellCulture => "Cell Culture";
        public static string AppCustom => "Custom";
        public static string AppCustomMethods => "Custom Methods";
        public static string AppUVVis => "UV-Vis";
        public static string AppCustomKinetics => "Custom Kinetics";
        /// <summary>
        /// ComingSoon and ComingSoonMessage read as a title and a message for the same notice.
        /// </summary>
        public static string ComingSoon => "Coming soon";
        public static string ComingSoonMessage => "This application is not available yet.";
    }
}
