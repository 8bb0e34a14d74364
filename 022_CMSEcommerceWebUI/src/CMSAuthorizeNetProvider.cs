/*
 * Charges a credit card through a remote payment gateway by posting form fields and reading back a
 * delimited reply. ProcessPayment checks that the cart and its gateway custom data exist, then
 * either redirects to a local "~" URL or builds the fields with InitializePaymentRequest. In the
 * second case it posts them with WebClient, splits the ASCII reply on the delimiter and hands the
 * fields to ProcessPaymentGatewayDecodedResponse. The steps share the inherited ErrorMessage,
 * InfoMessage and PaymentResult, and an empty ErrorMessage means each step may continue. The
 * delimiter and encapsulation constants are sent in the request, so the reply uses the same
 * characters the parser splits on and trims.
 */
using System;
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;

using CMS.Base;
using CMS.Globalization;
using CMS.SiteProvider;
using CMS.DataEngine;
using CMS.EventLog;
using CMS.Helpers;

namespace CMS.Ecommerce.Web.UI
{
    /// <summary>
    /// Authorize.Net payment gateway provider.
    /// </summary>
    public class CMSAuthorizeNetProvider : CMSPaymentGatewayProvider
    {
        /// <summary>
        /// Encapsulation char.
        /// </summary>
        private const string ENCAPSULATE_CHAR = "|";


        /// <summary>
        /// Delimiter char.
        /// </summary>
        private const string DELIMITATIVE_CHAR = ";";

        
        // Logging variables
        private const string EVENT_SOURCE = "CMSAuthorizeNetProvider";
        /// <summary>
        /// Event codes for a missing or unparsable customer IP; both are only logged, and the
        /// payment request continues without the IP field.
        /// </summary>
        private const string EVENT_CUSTOMER_IP_NULL = "CUSTOMERIPNULL";
        private const string EVENT_CODE_CUSTOMER_IP_FORMAT = "CUSTOMERIPFORMAT";


        /// <summary>
        /// Creates the instance of the payment result info.
        /// </summary>
        public override PaymentResultInfo CreatePaymentResultInfo()
        {
            // ProcessPaymentGatewayDecodedResponse casts PaymentResult to this type to store the
            // authorization code, so the result object must be of this class.
            return new AuthorizeNetPaymentResultInfo();
        }


        /// <summary>
        /// Processes the payment.
        /// </summary>
        public override void ProcessPayment()
        {
            // Without a cart or gateway custom data, nothing is posted and only ErrorMessage is
            // set; PaymentResult and the order are left unchanged.
            if ((ShoppingCartInfoObj != null) && (ShoppingCartInfoObj.PaymentGatewayCustomData != null))
            {
                WebClient wc = new WebClient();
                string url = GetPaymentGatewayUrl();
                // Allow redirection to local URLs
                if (url.StartsWithCSafe("~"))
                {
                    // A URL starting with "~" is treated as a local page: the cart is cleaned up
                    // and the user is redirected, with no request posted and no call to
                    // UpdateOrderPaymentResult on this branch.
                    if (mShoppingCartControl != null)
                    {
                        mShoppingCartControl.CleanUpShoppingCart();
                    }
                    URLHelper.Redirect(url);
                }
                else
                {
                    // Detect if Authorize.Net server is configured:
                    wc.BaseAddress = url;
                    // An empty gateway URL counts as not configured, so no request is built and
                    // the UrlNotDefined message becomes the failure reason.
                    if (wc.BaseAddress != "")
                    {
                        // Add parameters:
                        NameValueCollection requestParams = new NameValueCollection();
                        // A non-empty return value is taken as an error and stops the post.
                        ErrorMessage = InitializePaymentRequest(requestParams);

                        if (ErrorMessage == "")
                        {
                            byte[] responseArray = null;
                            try
                            {
                                // Any exception from the post is caught and replaced by the
                                // generic ConnectionFailed message; the exception details are not
                                // kept.
                                responseArray = wc.UploadValues(wc.BaseAddress, "POST", requestParams);
                            }
                            catch
                            {
                                ErrorMessage = ResHelper.GetString("PaymentGatewayProvider.ConnectionFailed");
                            }

                            if (ErrorMessage == "")
                            {
                                if (responseArray != null)
                                {
                                    // The reply is split on ";" and each field is still wrapped in
                                    // "|". More than 6 fields are required because index 6
                                    // (transaction ID) is the highest one read; a shorter reply is
                                    // reported as a decoding failure.
                                    string[] responseString = Encoding.ASCII.GetString(responseArray).Split(DELIMITATIVE_CHAR.ToCharArray());
                                    if (responseString.Length > 6)
                                    {
                                        ProcessPaymentGatewayDecodedResponse(responseString);
                                    }
                                    else
                                    {
                                        ErrorMessage = ResHelper.GetString("AuthorizeNET.ResponseDecodingFailed");
                                    }
                                }
                                else
                                {
                                    ErrorMessage = ResHelper.GetString("AuthorizeNET.ResponseMissing");
                                }
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage = ResHelper.GetString("PaymentGatewayProvider.UrlNotDefined");
                    }

                    // Any error from the steps above marks the payment as failed, with the error
                    // text as its description; a declined reply has already set the same values.
                    if (ErrorMessage != "")
                    {
                        PaymentResult.PaymentIsCompleted = false;
                        PaymentResult.PaymentStatusName = "{$PaymentGateway.Result.Status.Failed$}";
                        PaymentResult.PaymentStatusValue = "failed";
                        PaymentResult.PaymentDescription = ErrorMessage;
                    }

                    // Runs on both the success and the failure paths of the remote branch, so the
                    // order always gets whatever PaymentResult holds at this point.
                    UpdateOrderPaymentResult();
                }

                wc.Dispose();
            }
            else
            {
                ErrorMessage = ResHelper.GetString("paymentgatewayprovider.paymentdatanotfound");
            }
        }


        /// <summary>
        /// Returns description for the gateway request.
        /// </summary>
        public virtual string GetOrderDescription()
        {
            if (ShoppingCartInfoObj != null)
            {
                // The localized template receives the order ID as its {0} argument.
                return string.Format(ResHelper.GetString("AuthorizeNET.OrderDescription"), ShoppingCartInfoObj.OrderId);
            }
            
            return "";
        }


        /// <summary>
        /// Process the payment gateway response.
        /// </summary>
        /// <param name="response">Decoded response string</param>
        public virtual void ProcessPaymentGatewayDecodedResponse(string[] response)
        {
            // Field 0 is the response code, and only "1" is treated as approved; every other value
            // falls through to the failure branch.
            if (GetResponseParameterValue(response, 0) == "1")
            {
                PaymentResult.PaymentIsCompleted = true;

                // Set the transaction ID
                PaymentResult.PaymentTransactionID = GetResponseParameterValue(response, 6);

                // Set the authorization code
                ((AuthorizeNetPaymentResultInfo)(PaymentResult)).AuthorizationCode = GetResponseParameterValue(response, 4);
                // Clears any description left from an earlier attempt so a successful payment
                // carries no stale error text.
                PaymentResult.PaymentDescription = "";

                PaymentResult.PaymentStatusName = "{$PaymentGateway.Result.Status.Completed$}";
                PaymentResult.PaymentStatusValue = "completed";

                // The template is formatted with two empty arguments, so any {0} or {1}
                // placeholders in it render as nothing.
                InfoMessage = String.Format(ResHelper.GetString("AuthorizeNET.PaymentSucceeded"), "", "");
            }
            else
            {
                PaymentResult.PaymentStatusName = "{$PaymentGateway.Result.Status.Failed$}";
                PaymentResult.PaymentStatusValue = "failed";

                PaymentResult.PaymentIsCompleted = false;
                // The failure description is field 3 followed by field 2 in parentheses; for
                // example, fields "27" and "Declined." give "Declined. (27)".
                PaymentResult.PaymentDescription = GetResponseParameterValue(response, 3) + " (" + GetResponseParameterValue(response, 2) + ")";
                ErrorMessage = PaymentResult.PaymentDescription;
            }
        }


        /// <summary>
        /// Getting value of response parameters.
        /// </summary>
        /// <param name="response">Decoded response string</param>
        /// <param name="parameterIndex">Parameter index</param>
        public string GetResponseParameterValue(string[] response, int parameterIndex)
        {
            // Strips the encapsulation character from both ends, so "|ABC123|" becomes "ABC123".
            // There is no bounds check, so callers must pass an index below the array length;
            // ProcessPayment guarantees indexes 0 to 6.
            return response[parameterIndex].Trim(char.Parse(ENCAPSULATE_CHAR));
        }


        /// <summary>
        /// Initializes the payment request parameters.
        /// </summary>
        /// <param name="requestParams">Container for the parameters</param>
        public virtual string InitializePaymentRequest(NameValueCollection requestParams)
        {
            string result = "";

            // Initialize the login parameters
            string siteName = SiteContext.CurrentSiteName;

            // Settings are read per site by prefixing the key with the current site name, so each
            // site can have its own credentials and test mode.
            requestParams["x_test_request"] = (SettingsKeyInfoProvider.GetBoolValue(siteName + ".CMSAuthorizeNETTestMode")) ? "true" : "false";
            requestParams["x_login"] = SettingsKeyInfoProvider.GetValue(siteName + ".CMSAuthorizeNETAPILogin");
            requestParams["x_tran_key"] = SettingsKeyInfoProvider.GetValue(siteName + ".CMSAuthorizeNETTransactionKey");

            // Set the version number
            requestParams["x_version"] = "3.1";
            // Disable the relay response
            requestParams["x_relay_response"] = "false";

            // Set the delimiter char and wrapper char
            requestParams["x_delim_data"] = "true";
            // The delimiter and wrapper sent here must match the characters that ProcessPayment
            // splits on and GetResponseParameterValue trims.
            requestParams["x_delim_char"] = DELIMITATIVE_CHAR;
            requestParams["x_encap_char"] = ENCAPSULATE_CHAR;

            // Set the customer's IP
            try
            {
                // IPAddress.Parse throws ArgumentNullException, which is an ArgumentException,
                // when the host address is null, and FormatException when it is malformed. Both
                // cases are logged below. An IPv6 address parses successfully but is not sent.
                IPAddress ip = IPAddress.Parse(RequestContext.UserHostAddress);
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    requestParams["x_customer_ip"] = ip.ToString();
                }
            }
            catch (ArgumentException ex)
            {
                EventLogProvider.LogException(EVENT_SOURCE, EVENT_CUSTOMER_IP_NULL, ex);
            }
            catch (FormatException ex)
            {
                EventLogProvider.LogException(EVENT_SOURCE, EVENT_CODE_CUSTOMER_IP_FORMAT, ex);
            }            

            // Initialize the billing parameters
            if (ShoppingCartInfoObj != null)
            {
                // Get billing address
                IAddress billingAddress = ShoppingCartInfoObj.ShoppingCartBillingAddress;
                // Without a billing address, the name, email, address, state and country fields
                // are all omitted.
                if (billingAddress != null)
                {
                    if (ShoppingCartInfoObj.Customer != null)
                    {
                        requestParams["x_first_name"] = ShoppingCartInfoObj.Customer.CustomerFirstName;
                        requestParams["x_last_name"] = ShoppingCartInfoObj.Customer.CustomerLastName;
                        requestParams["x_email"] = ShoppingCartInfoObj.Customer.CustomerEmail;
                    }

                    // Both lines are joined with a comma even when the second line is empty; for
                    // example, "Main St 1" and "" give "Main St 1,".
                    requestParams["x_address"] = billingAddress.AddressLine1 + "," + billingAddress.AddressLine2;
                    requestParams["x_city"] = billingAddress.AddressCity;
                    requestParams["x_zip"] = billingAddress.AddressZip;

                    // The state is sent as its code and the country as its full name; an unknown
                    // ID leaves that field out.
                    StateInfo state = StateInfoProvider.GetStateInfo(billingAddress.AddressStateID);
                    if (state != null)
                    {
                        requestParams["x_state"] = state.StateCode;
                    }

                    CountryInfo country = CountryInfoProvider.GetCountryInfo(billingAddress.AddressCountryID);
                    if (country != null)
                    {
                        requestParams["x_country"] = country.CountryName;
                    }
                }
            }
            requestParams["x_description"] = GetOrderDescription();
            // From here on, ShoppingCartInfoObj is dereferenced without a check; ProcessPayment
            // only calls this method after confirming that the cart and its custom data are
            // non-null.
            requestParams["x_invoice_num"] = OrderId.ToString();

            // Initialize credit card parameters
            DateTime cardExpirationDate = ValidationHelper.GetDateTime(ShoppingCartInfoObj.PaymentGatewayCustomData["cardexpiration"], DateTimeHelper.ZERO_TIME);
            // A missing or unparsable expiration value falls back to ZERO_TIME, and then
            // x_exp_date is not sent; otherwise it is formatted as a two-digit month, a slash and
            // a four-digit year.
            if (cardExpirationDate != DateTimeHelper.ZERO_TIME)
            {
                requestParams["x_exp_date"] = cardExpirationDate.ToString("MM/yyyy", CultureHelper.EnglishCulture.DateTimeFormat);
            }

            // Get payment gateway custom data from the gateway providers' customer data form and add it to the requestParams collection
            requestParams["x_card_num"] = ValidationHelper.GetString(ShoppingCartInfoObj.PaymentGatewayCustomData["cardnumber"], "");
            requestParams["x_card_code"] = ValidationHelper.GetString(ShoppingCartInfoObj.PaymentGatewayCustomData["cardccv"], "");

            // Set the transaction method and type
            requestParams["x_method"] = "CC";
            // A single credit-card transaction that both authorizes and captures the amount.
            requestParams["x_type"] = "AUTH_CAPTURE";

            // The total is rounded by the cart and formatted with English number formatting, so
            // the decimal separator is a dot whatever the site culture is.
            requestParams["x_amount"] = ShoppingCartInfoObj.RoundTo(Order.OrderTotalPrice).ToString(CultureHelper.EnglishCulture.NumberFormat);
            
            // Add the currency
            if (ShoppingCartInfoObj.Currency != null)
            {
                requestParams["x_currency_code"] = ShoppingCartInfoObj.Currency.CurrencyCode;
            }

            return result;
        }


        /// <summary>
        /// Returns the full URL to the payment gateway form control.
        /// </summary>
        public override string GetPaymentDataFormPath()
        {
            // Returned as a fixed, application-relative path.
            return "~/CMSModules/Ecommerce/Controls/PaymentGateways/AuthorizeNetForm.ascx";
        }
    }
}
