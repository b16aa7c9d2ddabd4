/*
 * Company and contact details that GetProperty reads from the "general" object of the settings
 * response. The snake_case resolver maps keys such as company_vat_id onto these properties.
 */
namespace SyroFen.CytaVik.Modules.Plazaro
{
    public class Property
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string CompanyID { get; set; }
        public string CompanyVatID { get; set; }
        public string CompanyName { get; set; }
        public string CompanyAddress { get; set; }
        public string CompanyCity { get; set; }
        public string CompanyZip { get; set; }
        public bool CompanyIsVatPayer { get; set; }
    }
}
