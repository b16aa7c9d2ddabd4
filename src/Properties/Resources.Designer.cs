namespace SyroFen.CytaVik.Properties
{
    using System.Drawing;

    /// <summary>
    ///   The program's images, kept in Resources.resx. The first commit has no art, so each is a
    ///   blank placeholder in Images/ of the size its name gives (32x32 when the name gives none).
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager =>
            resourceMan ?? (resourceMan = new global::System.Resources.ResourceManager("SyroFen.CytaVik.Properties.Resources", typeof(Resources).Assembly));

        private static Bitmap Get(string name) => (Bitmap)ResourceManager.GetObject(name);

        internal static Bitmap IconAdd => Get("IconAdd");
        internal static Bitmap IconCompany => Get("IconCompany");
        internal static Bitmap IconCustomerGroups => Get("IconCustomerGroups");
        internal static Bitmap IconFolderClosed => Get("IconFolderClosed");
        internal static Bitmap IconFolderOpen => Get("IconFolderOpen");
        internal static Bitmap IconInvoice => Get("IconInvoice");
        internal static Bitmap IconLock => Get("IconLock");
        internal static Bitmap IconMap => Get("IconMap");
        internal static Bitmap IconPrinter => Get("IconPrinter");
        internal static Bitmap IconScale => Get("IconScale");
        internal static Bitmap IconSettings => Get("IconSettings");
        internal static Bitmap IconStock => Get("IconStock");
        internal static Bitmap IconTable => Get("IconTable");
        internal static Bitmap add_filled_cross_sign_16x16_000000 => Get("add_filled_cross_sign_16x16_000000");
        internal static Bitmap add_filled_cross_sign_16x16_7F7F7F => Get("add_filled_cross_sign_16x16_7F7F7F");
        internal static Bitmap archive_32x24 => Get("archive_32x24");
        internal static Bitmap archive_32x32 => Get("archive_32x32");
        internal static Bitmap barcode_64x64 => Get("barcode_64x64");
        internal static Bitmap bg => Get("bg");
        internal static Bitmap calculator_16x16_FFFFFF => Get("calculator_16x16_FFFFFF");
        internal static Bitmap cashout_30x24_FFFFFF => Get("cashout_30x24_FFFFFF");
        internal static Bitmap coins_64x64 => Get("coins_64x64");
        internal static Bitmap credit_card_64x64 => Get("credit_card_64x64");
        internal static Bitmap cross_32x24 => Get("cross_32x24");
        internal static Bitmap cross_32x32 => Get("cross_32x32");
        internal static Bitmap deposit_30x24_FFFFFF => Get("deposit_30x24_FFFFFF");
        internal static Bitmap error_64x64 => Get("error_64x64");
        internal static Bitmap filter_16x16_F6A821 => Get("filter_16x16_F6A821");
        internal static Bitmap filter_16x16_FFFFFF => Get("filter_16x16_FFFFFF");
        internal static Bitmap logo => Get("logo");
        internal static Bitmap logo_white => Get("logo_white");
        internal static Bitmap online_shopping_32x32 => Get("online_shopping_32x32");
        internal static Bitmap pencil_edit_button_16x16_000000 => Get("pencil_edit_button_16x16_000000");
        internal static Bitmap pencil_edit_button_16x16_7F7F7F => Get("pencil_edit_button_16x16_7F7F7F");
        internal static Bitmap pie_chart_32x24 => Get("pie_chart_32x24");
        internal static Bitmap pie_chart_32x32 => Get("pie_chart_32x32");
        internal static Bitmap receipt_32x32 => Get("receipt_32x32");
        internal static Bitmap rotate_option_16x16_2D3038 => Get("rotate_option_16x16_2D3038");
        internal static Bitmap rubbish_bin_16x16_7F7F7F => Get("rubbish_bin_16x16_7F7F7F");
        internal static Bitmap rubbish_bin_16x16_D80027 => Get("rubbish_bin_16x16_D80027");
        internal static Bitmap success_64x64 => Get("success_64x64");
    }
}
