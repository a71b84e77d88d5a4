/*
 * Shared, precompiled patterns for spotting sensitive data. One regex tests a whole label against
 * the keyword list, and the others search text for value shapes such as card numbers, document
 * codes, e-mail addresses, IBANs and phone numbers.
 */
using System.Text.RegularExpressions;

namespace BellaTro.RiskFinder.Analysis.Utility
{
    /// <summary>
    /// Constants used for inspection logic that have to be shared.
    /// </summary>
    public static class InspectionConstants
    {
        /// <summary>
        /// SensitiveDataKeywordRegex is built from this array during type initialization, so the
        /// array must stay declared above it. Entries are joined into that pattern without
        /// escaping.
        /// </summary>
        public static readonly string[] SensitiveDataKeywords =
        [
            "Address",
            "Adres",
            "AVG",
            "Bank account",
            "Bankrekening",
            "BSN",
            "BTW nr",
            "BTW nummer",
            "Burgerservicenummer",
            "Credit card",
            "Credit card number",
            "Creditcard",
            "Document nr",
            "Document number",
            "Document nummer",
            "Email",
            "Email address",
            "Emailadres",
            "Employee number",
            "GDPR",
            "Gebruikersnaam",
            "Gevoelig",
            "IBAN",
            "IBAN nr",
            "IBAN nummer",
            "IDkaart",
            "Key",
            "License",
            "Login",
            "Login name",
            "Loginnaam",
            "Mobiel",
            "Mobielnr",
            "Mobile",
            "Mobile number",
            "Paspoort",
            "Pass",
            "Passport",
            "Passport number",
            "Password",
            "Personal",
            "Personeel ID",
            "Personeel nr",
            "Personeel nummer",
            "Personeels ID",
            "Personeelsnummer",
            "Persoonlijk",
            "Phone",
            "Phone no",
            "Phone number",
            "Religie",
            "Religion",
            "Rijbewijs",
            "Salaris",
            "Salary",
            "Sensitive",
            "Sleutel",
            "Social security number",
            "SSN",
            "Tel nr",
            "Telefoon",
            "Telefoonnr",
            "Telefoonnummer",
            "Token",
            "Username",
            "Wachtwoord"
        ];

        /// <summary>
        /// Anchored and case-insensitive, so "iban" matches but "IBAN code" does not. A keyword
        /// counts only when it is the whole input.
        /// </summary>
        public static readonly Regex SensitiveDataKeywordRegex = new Regex(
            "^(?:" + string.Join('|', SensitiveDataKeywords) + ")$",
            RegexOptions.IgnoreCase | RegexOptions.Compiled
        );

        /// <summary>
        /// Matches 13 to 16 digits, each optionally followed by one space or hyphen, such as
        /// "1234-5678-9012-3456".
        /// </summary>
        public static readonly Regex SensitiveDataCreditcardRegex = new Regex(
            @"\b(?:\d[ -]?){13,16}\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled
        );

        /// <summary>
        /// Case-sensitive: two capitals other than O, then six capitals other than O or digits,
        /// then one digit, nine characters in all.
        /// </summary>
        public static readonly Regex SensitiveDataDocumentRegex = new Regex(
            @"\b[A-NP-Z]{2}[A-NP-Z0-9]{6}[0-9]{1}\b",
            RegexOptions.Compiled
        );

        public static readonly Regex SensitiveDataEmailRegex = new Regex(
            @"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,}\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled
        );

        /// <summary>
        /// Two letters and two digits, then either 11 to 27 alphanumerics run together, or two to
        /// six space-led groups of four plus a short tail.
        /// </summary>
        public static readonly Regex SensitiveDataIbanRegex = new Regex(
            @"\b[A-Z]{2}[0-9]{2}(?:[A-Z0-9]{11,27}|(?: [A-Z0-9]{4}){2,6} [A-Z0-9]{0,3})\b",
            RegexOptions.IgnoreCase | RegexOptions.Compiled
        );

        /// <summary>
        /// Requires a prefix: a +code, a bracketed code, or one to four digits with a separator.
        /// That is followed by 7 to 11 digits or a 3-4 split.
        /// </summary>
        public static readonly Regex SensitiveDataPhoneRegex = new Regex(
            @"(?:\+\d{1,4}[- ]?|\(\d{1,4}\)[- ]?|\d{1,4} ?[- ] ?)(?:\d{7,11}|\d{3}[- ]\d{4})",
            RegexOptions.IgnoreCase | RegexOptions.Compiled
        );
    }
}
