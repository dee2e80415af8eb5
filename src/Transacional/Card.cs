/*
 * Card holds transaction settings and provider result fields as ints, bools and strings. Its
 * nested CardInfo holds the number, brand and holderName strings. Payment wraps one Card.
 */
using System;

namespace IntegracaoControlPay.Entity.Transacional
{
    [Serializable]
    public class Card
    {
        public int type { get; set; }
        public string softDescriptor { get; set; }
        public int installments { get; set; }
        public int interestType { get; set; }
        public bool capture { get; set; }
        /// <summary>
        /// Declared as int, so fractional values can't be stored here.
        /// </summary>
        public int capturedAmount { get; set; }
        public bool preAuthorization { get; set; }
        public int authenticate { get; set; }
        public bool recurrent { get; set; }
        public string provider { get; set; }
        public string providerVersion { get; set; }
        /// <summary>
        /// codAuthorization and providerReference are ints, while providerCode and providerMessage
        /// are strings.
        /// </summary>
        public int codAuthorization { get; set; }
        public int providerReference { get; set; }
        public string providerCode { get; set; }
        public string providerMessage { get; set; }
        public CardInfo cardInfo { get; set; }
    }

    [Serializable]
    public class CardInfo
    {
        public string number { get; set; }
        public string brand { get; set; }
        public string holderName { get; set; }
    }
}
