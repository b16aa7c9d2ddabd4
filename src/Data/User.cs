/*
 * A user account with an admin flag, per-area view permissions, a product edit level and a
 * statistics restriction, plus Czech labels describing that restriction. Restriction gives no
 * limit for admins, a day limit when DaysLimit is not -1, and a statement-count limit otherwise.
 * Login asks for a password through a dialog when the database has an admin password, and returns
 * the user only if they are admin or hold the requested view permission. Otherwise it returns the
 * first admin whose stored password equals "", or null.
 */
using SyroFen.CytaVik.UI;
using System.Linq;
using System.Windows.Forms;

namespace SyroFen.CytaVik.Data
{
    public class User
    {
        public int ID;
        public string Username;
        public string Password;

        public bool Admin;
        public bool ViewCashRegister;
        public bool ViewStock;
        public bool ViewStatements;
        public bool ViewStatistics;
        public EditProductsPermission EditProducts;
        public int DaysLimit;
        public int StatementsLimit;

        public enum RestrictionType
        {
            None, Statements, Days
        }
        /// <summary>
        /// Admin overrides both limits; for other users DaysLimit -1 switches the day limit off so
        /// StatementsLimit applies, e.g. DaysLimit 3 gives Days and -1 gives Statements.
        /// </summary>
        public RestrictionType Restriction { get { return Admin ? RestrictionType.None : (DaysLimit != -1 ? RestrictionType.Days : RestrictionType.Statements); } }

        public string StatisticsDaysString
        {
            get
            {
                if (DaysLimit == -1) return "bez omezení";
                if (DaysLimit == 0) return "pouze dnešní den";
                if (DaysLimit == 1) return "dnešní a včerejší den";
                // Czech plural forms: 2 to 4 take "dny" and 5 or more "dní", e.g. 3 gives "3 dny
                // zpět" and 7 gives "7 dní zpět".
                if (DaysLimit >= 2 && DaysLimit <= 4) return DaysLimit + " dny zpět";
                return DaysLimit + " dní zpět";
            }
        }

        public string StatementsLimitString
        {
            get
            {
                if (StatementsLimit == 0) return "žádná uzávěrka";
                if (StatementsLimit == 1) return "poslední uzávěrka";
                if (StatementsLimit == 2) return "poslední a předposlední uzávěrka";
                // Same plural split as the day label: 3 and 4 use "uzávěrky", 5 and more
                // "uzávěrek".
                if (StatementsLimit >= 3 && StatementsLimit <= 4) return $"poslední {StatementsLimit} uzávěrky";
                return $"posledních {StatementsLimit} uzávěrek";
            }
        }

        public string RestrictionString
        {
            get {
                switch (Restriction)
                {
                    case RestrictionType.None: return "bez omezení";
                    case RestrictionType.Statements: return StatementsLimitString;
                    // default shares the Days branch, so a value outside the enum still yields a
                    // day label.
                    case RestrictionType.Days: default: return StatisticsDaysString;
                }
            }
        }

        public enum EditProductsPermission
        {
            /// <summary>
            /// Explicit values keep each level's integer the same even if members are reordered.
            /// </summary>
            Disallowed = 0,
            Allowed = 1,
            AllowedOnlyPrices = 2,
        };

        public enum ViewPermission
        {
            CashRegister,
            Statements,
            Statistics,
            Stock
        };

        public bool HasViewPermission(ViewPermission permission)
        {
            switch (permission)
            {
                case ViewPermission.CashRegister:
                    return ViewCashRegister;
                case ViewPermission.Statements:
                    return ViewStatements;
                case ViewPermission.Statistics:
                    return ViewStatistics;
                case ViewPermission.Stock:
                    return ViewStock;
            }
            // A value outside the enum grants no permission.
            return false;
        }

        public override string ToString()
        {
            return Username;
        }

        public static User Login(ViewPermission requiredPermission, string notPermittedMessage = null)
        {
            // With an admin password set, every access goes through the dialog; a cancelled dialog
            // or a refused permission ends at the final return null.
            if (Database.HasAdminPassword())
            {
                using (PasswordForm passwordBox = new PasswordForm("Zobrazení statistik a uzávěrek je chráněné heslem. Prosím zadejte heslo pro přístup."))
                {
                    if (passwordBox.ShowDialog() == DialogResult.OK)
                    {
                        var user = passwordBox.User;
                        // Admin passes any permission check, whatever its view flags hold.
                        if (user.Admin || user.HasViewPermission(requiredPermission))
                        {
                            return user;
                        }

                        MessageBox.Show(notPermittedMessage ?? "Tento uživatel nemá potřebné opravnění k provedení požadované akce.", "Nedostatečné oprávnění", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                // Takes the first matching admin in GetUsers order without prompting; when there
                // is none, the caller receives null.
                var adminsWithoutPassword = Database.GetUsers().Where(x => x.Admin && x.Password == "").ToList();
                if (adminsWithoutPassword.Count > 0)
                {
                    return adminsWithoutPassword[0];
                }
            }
            return null;
        }
    }
}
