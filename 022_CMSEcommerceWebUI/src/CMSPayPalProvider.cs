/*
 * Sends a shopper to PayPal and checks PayPal's notifications afterwards. ProcessPayment builds a
 * query string from InitializePaymentRequest and redirects the browser to the gateway URL.
 * ConfirmPayment posts a received notification back to PayPal for validation.
 * ComparePaymentDataToOrderData checks the notified receiver email, gross amount and currency
 * against the site setting and the stored order. All of these read the shared ShoppingCartInfoObj,
 * and ProcessPayment reports problems through ErrorMessage.
 */
using System;
using System.Net;
using System.Collections;
using System.Collections.Specialized;
using System.Text;
using System.Web;

using CMS.DataEngine;
using CMS.DocumentEngine;
using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;
using CMS.FormEngine;
using CMS.Base;
using CMS.Helpers;
using CMS.SiteProvider;
using CMS.UIControls;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// PayPal payment gateway provider specific methods.
    /// </summary>
    public class CMSPayPalProvider : CMSPaymentGatewayProvider
    {
        #region "Public methods"

        /// <summary>
        /// Creates instance of PayPalPaymentResultInfo.
        /// </summary>
        public override PaymentResultInfo CreatePaymentResultInfo()
        {
            // Gives the base provider a PayPal-specific result object in place of the generic one.
            return new PayPalPaymentResultInfo();
        }


        /// <summary>
        /// Returns PayPal payment form path.
        /// </summary>
        public override string GetPaymentDataFormPath()
        {
            return "~/CMSModules/Ecommerce/Controls/PaymentGateways/PayPalForm.ascx";
        }


        /// <summary>
        /// Process payment on PayPal gateway.
        /// </summary>
        public override void ProcessPayment()
        {
            // Without a cart there is nothing to pay for, so only an error message is set and no
            // redirect happens.
            if (ShoppingCartInfoObj != null)
            {
                string paypalBaseUrl = GetPaymentGatewayUrl();
                // A gateway URL starting with "~" is application-relative; the shopping cart
                // control, if present, cleans up the cart before that redirect.
                if (paypalBaseUrl.StartsWithCSafe("~"))
                {
                    if (mShoppingCartControl != null)
                    {
                        mShoppingCartControl.CleanUpShoppingCart();
                    }
                    URLHelper.Redirect(paypalBaseUrl);
                }
                // An empty gateway URL cannot be redirected to, so the UrlNotDefined error is set
                // instead.
                if (paypalBaseUrl != "")
                {
                    Hashtable requestParams = new Hashtable();
                    // Initialize payment
                    ErrorMessage = InitializePaymentRequest(requestParams);

                    // PayPal returns the "custom" pass-through field in its notifications, so the
                    // cart culture comes back with the payment data.
                    requestParams["custom"] = ShoppingCartInfoObj.ShoppingCartCulture;

                    // The redirect happens only when initialization returned an empty string;
                    // otherwise ErrorMessage stays set.
                    if (ErrorMessage == "")
                    {
                        // Redirect to PayPal
                        URLHelper.Redirect(GetFullPaymentGatewayUrl(paypalBaseUrl, requestParams));
                    }
                }
                else
                {
                    ErrorMessage = ResHelper.GetString("PaymentGatewayProvider.UrlNotDefined");
                }
            }
            else
            {
                ErrorMessage = ResHelper.GetString("paymentgatewayprovider.paymentdatanotfound");
            }
        }


        /// <summary>
        /// Returns url with parameters.
        /// </summary>
        /// <param name="url">PayPal url</param>
        /// <param name="requestParams">Request parameters</param>
        private string GetFullPaymentGatewayUrl(string url, Hashtable requestParams)
        {
            foreach (DictionaryEntry paramPair in requestParams)
            {
                // Each value is URL-encoded but keys are not, e.g. amount 12.5 becomes
                // amount=12.5. Hashtable order is undefined, so parameter order in the URL can
                // vary.
                url = URLHelper.AddParameterToUrl(url, Convert.ToString(paramPair.Key), HttpUtility.UrlEncode(Convert.ToString(paramPair.Value)));
            }

            return url;
        }


        /// <summary>
        /// Initialize payment request.
        /// </summary>
        /// <param name="requestParams">Request params</param>
        /// <returns>Error message or empty string</returns>
        public virtual string InitializePaymentRequest(Hashtable requestParams)
        {
            // This implementation never sets an error; an override can return a non-empty message
            // to stop the redirect in ProcessPayment.
            string errorMessage = "";

            if (ShoppingCartInfoObj != null)
            {
                // "_xclick" is PayPal's single-item Buy Now command, so the whole order is paid as
                // one item described by item_name and priced by amount.
                requestParams["cmd"] = "_xclick";
                requestParams["invoice"] = ShoppingCartInfoObj.OrderId;
                // The amount comes from Order, not the cart, and is formatted the same way
                // ComparePaymentDataToOrderData formats the order total for its check.
                requestParams["amount"] = RoundPriceToTwoDecimalDigits(Order.OrderTotalPrice);
                // currency_code is sent only when the cart has a currency.
                if (ShoppingCartInfoObj.Currency != null)
                {
                    // Set currency for shopping cart
                    requestParams["currency_code"] = ShoppingCartInfoObj.Currency.CurrencyCode;
                }

                requestParams["bn"] = "KenticoSoftware_SP";

                requestParams["item_name"] = GetOrderDescription();

                // Set no shipping (default setting)
                requestParams["no_shipping"] = "1";

                string currentSiteName = SiteContext.CurrentSiteName;
                // The seller account is read with a site-prefixed key;
                // ComparePaymentDataToOrderData reads the same setting by site ID to check
                // receiver_email.
                requestParams["business"] = SettingsKeyInfoProvider.GetValue(currentSiteName + ".CMSPayPalBusiness");

                // notify_url is the endpoint PayPal posts notifications to; it is made absolute,
                // and an empty setting leaves the parameter out.
                string notify_url = SettingsKeyInfoProvider.GetValue(currentSiteName + ".CMSPayPalNotifyUrl");
                if (notify_url != "")
                {
                    requestParams["notify_url"] = URLHelper.GetAbsoluteUrl(notify_url);
                }

                // The same variable is reused for the return URL, which is made absolute and has
                // its macros resolved against the cart.
                notify_url = SettingsKeyInfoProvider.GetValue(currentSiteName + ".CMSPayPalReturnUrl");
                if (notify_url != "")
                {
                    notify_url = URLHelper.GetAbsoluteUrl(notify_url);
                    requestParams["return"] = PaymentOptionInfoProvider.ResolveUrlMacros(notify_url, ShoppingCartInfoObj);
                }

                // The cancel URL is treated the same way as the return URL and is omitted when the
                // setting is empty.
                notify_url = SettingsKeyInfoProvider.GetValue(currentSiteName + ".CMSPaypalCancelReturnUrl");
                if (notify_url != "")
                {
                    notify_url = URLHelper.GetAbsoluteUrl(notify_url);
                    requestParams["cancel_return"] = PaymentOptionInfoProvider.ResolveUrlMacros(notify_url, ShoppingCartInfoObj);
                }
            }

            return errorMessage;
        }


        /// <summary>
        /// Returns order description for PayPal.
        /// </summary>
        public virtual string GetOrderDescription()
        {
            // With a cart, the OrderDescription resource string is formatted with OrderId as {0};
            // without one, the description is empty.
            if (ShoppingCartInfoObj != null)
            {
                return string.Format(ResHelper.GetString("PayPal.OrderDescription"), ShoppingCartInfoObj.OrderId);
            }

            return "";
        }


        /// <summary>
        /// Returns response from PayPal.
        /// </summary>
        /// <param name="collection">Request params</param>
        public virtual string ConfirmPayment(NameValueCollection collection)
        {
            // Send the same collection with "cmd" = "_notify-validate"
            var validationData = new NameValueCollection(collection);
            // PayPal validates a notification by receiving all its fields back unchanged plus
            // cmd=_notify-validate, and answers with a short status text.
            validationData.Add("cmd", "_notify-validate");

            var req = new WebClient();
            byte[] responseArray;
            try
            {
                req.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // The post goes to the same gateway URL used for the redirect; a network failure
                // propagates as an exception after the client is disposed in finally.
                responseArray = req.UploadValues(GetPaymentGatewayUrl(), "POST", validationData);
            }
            finally
            {
                req.Dispose();
            }

            return Encoding.ASCII.GetString(responseArray);
        }


        /// <summary>
        /// Verifies shopping cart and payment response data.
        /// </summary>
        /// <param name="collection">Payment response data collection</param>
        /// <returns>Error message or empty string if match is verified successfully</returns>
        public virtual string ComparePaymentDataToOrderData(NameValueCollection collection)
        {
            // Mismatch messages are appended, so one call can report several failures; an empty
            // result means every check matched or there is no cart.
            string errorMessage = "";

            if (ShoppingCartInfoObj != null)
            {
                // Compare business email
                string sendermail = collection["receiver_email"];
                string business = SettingsKeyInfoProvider.GetValue("CMSPayPalBusiness", ShoppingCartInfoObj.ShoppingCartSiteID);
                // Both addresses are lowercased so the comparison ignores case.
                if (sendermail.ToLowerCSafe() != business.ToLowerCSafe())
                {
                    string raw = ResHelper.GetString("PayPal.SellerEmailValidationFailed");
                    errorMessage += string.Format(raw, business, sendermail);
                }

                // Compare order total
                decimal amount = ValidationHelper.GetDecimalSystem(collection["mc_gross"], 0);
                decimal totalprice = 0;
                OrderInfo orderInfo = OrderInfoProvider.GetOrderInfo(ShoppingCartInfoObj.OrderId);
                if (orderInfo != null)
                {
                    // The total goes through the same rounding and formatting as the sent amount
                    // and is then parsed back. For example, 12.50 formats as "12.5", which equals
                    // an mc_gross of "12.50" because decimal equality ignores trailing zeros. A
                    // missing order leaves the total at 0.
                    totalprice = ValidationHelper.GetDecimalSystem(RoundPriceToTwoDecimalDigits(orderInfo.OrderTotalPrice), 0);
                }
                if (amount != totalprice)
                {
                    string raw = ResHelper.GetString("PayPal.OrderTotalPriceValidationFailed");
                    errorMessage += string.Format(raw, totalprice, amount);
                }

                // Compare currency
                string currency = collection["mc_currency"];
                // When the cart has no currency, the notified currency is compared against an
                // empty string.
                string currencyorig = "";
                if (ShoppingCartInfoObj.Currency != null)
                {
                    currencyorig = ShoppingCartInfoObj.Currency.CurrencyCode;
                }
                if (currency.ToLowerCSafe() != currencyorig.ToLowerCSafe())
                {
                    string raw = ResHelper.GetString("PayPal.CurrencyValidationFailed");
                    errorMessage += string.Format(raw, currencyorig, currency);
                }
            }

            return errorMessage;
        }


        /// <summary>
        /// Rounds the price to two decimal digits.
        /// </summary>
        /// <param name="orderPrice">Price to round</param>
        private string RoundPriceToTwoDecimalDigits(double orderPrice)
        {
            // The "0.##" format keeps at most two decimals and drops trailing zeros, e.g. 10 gives
            // "10" and 10.5 gives "10.5". English number formatting keeps "." as the decimal
            // separator whatever the current culture is.
            return String.Format(CultureHelper.EnglishCulture.NumberFormat, "{0:0.##}", ShoppingCartInfoObj.RoundTo(orderPrice));
        }
        #endregion
    }
}
