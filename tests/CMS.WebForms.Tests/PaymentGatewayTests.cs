using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

using CMS.Ecommerce;
using CMS.Ecommerce.Web.UI;

using NUnit.Framework;

namespace CMS.WebForms.Tests
{
    /// <summary>Payment gateway providers of 022 against a gateway on 127.0.0.1 that answers what a test sets.</summary>
    [TestFixture]
    public class PaymentGatewayTests
    {
        private HttpListener mGateway;
        private string mGatewayUrl;
        private string mAnswer;
        private NameValueCollection mPosted;


        [SetUp]
        public void SetUp()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            mGatewayUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/gateway/";
            probe.Stop();

            mGateway = new HttpListener();
            mGateway.Prefixes.Add(mGatewayUrl);
            mGateway.Start();
            ThreadPool.QueueUserWorkItem(state => Answer());

            WebFormsTestSetup.SetRequest("http://webforms.test/Checkout.aspx");
            WebFormsTestSetup.Execute("DELETE FROM COM_Order WHERE OrderSiteID = 9101; DELETE FROM CMS_SettingsKey WHERE SiteID = 9101; " +
                "INSERT INTO CMS_SettingsKey (KeyName, KeyValue, SiteID) VALUES ('CMSAuthorizeNETAPILogin', 'login1', 9101), ('CMSAuthorizeNETTransactionKey', 'key1', 9101), " +
                "('CMSPayPalBusiness', 'shop@x.test', 9101), ('CMSPayPalNotifyUrl', '~/PayPalIPN.aspx', 9101), ('CMSPayPalReturnUrl', '~/Order.aspx?orderid={orderid}', 9101), ('CMSPaypalCancelReturnUrl', '', 9101)");
        }


        [TearDown]
        public void TearDown()
        {
            mGateway.Close();
        }


        private void Answer()
        {
            try
            {
                var context = mGateway.GetContext();
                mPosted = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
                byte[] body = Encoding.ASCII.GetBytes(mAnswer);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
            catch (HttpListenerException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }


        private ShoppingCartInfo CreateCart(string gatewayUrl)
        {
            var order = new OrderInfo { OrderSiteID = 9101, OrderTotalPrice = 12.5 };
            OrderInfoProvider.SetOrderInfo(order);

            var cart = new ShoppingCartInfo
            {
                OrderId = order.OrderID,
                ShoppingCartSiteID = 9101,
                Currency = new CurrencyInfo { CurrencyCode = "USD" },
                PaymentOption = new PaymentOptionInfo { PaymentOptionPaymentGateUrl = gatewayUrl }
            };
            cart.PaymentGatewayCustomData[AuthorizeNetParameters.CARD_NUMBER] = "4111111111111111";
            cart.PaymentGatewayCustomData[AuthorizeNetParameters.CARD_CCV] = "123";
            cart.PaymentGatewayCustomData[AuthorizeNetParameters.CARD_EXPIRATION] = "2030-12-01";

            return cart;
        }


        [Test]
        public void AuthorizeNet_ApprovedPayment_CompletesAndStoresTheResultInTheOrder()
        {
            mAnswer = "|1|;|1|;|1|;|Approved|;|AUTH42|;|Y|;|TX999|";
            var cart = CreateCart(mGatewayUrl);
            var provider = new CMSAuthorizeNetProvider { ShoppingCartInfoObj = cart };

            provider.ProcessPayment();

            Assert.That(provider.ErrorMessage, Is.Empty);
            Assert.That(mPosted["x_card_num"], Is.EqualTo("4111111111111111"));
            Assert.That(mPosted["x_exp_date"], Is.EqualTo("12/2030"));
            Assert.That(mPosted["x_login"], Is.EqualTo("login1"));
            Assert.That(mPosted["x_amount"], Is.EqualTo("12.5"));
            Assert.That(mPosted["x_invoice_num"], Is.EqualTo(cart.OrderId.ToString()));

            var order = OrderInfoProvider.GetOrderInfo(cart.OrderId);
            Assert.That(order.OrderIsPaid, Is.True);
            StringAssert.Contains("<transactionid>TX999</transactionid>", order.OrderPaymentResultXml);
            StringAssert.Contains("<authorizationcode>AUTH42</authorizationcode>", order.OrderPaymentResultXml);
        }


        [Test]
        public void AuthorizeNet_DeclinedPayment_IsReportedWithReasonAndCode()
        {
            mAnswer = "|2|;|1|;|27|;|Declined|;||;|P|;|0|";
            var cart = CreateCart(mGatewayUrl);
            var provider = new CMSAuthorizeNetProvider { ShoppingCartInfoObj = cart };

            provider.ProcessPayment();

            Assert.That(provider.ErrorMessage, Is.EqualTo("Declined (27)"));
            Assert.That(provider.PaymentResult.PaymentStatusValue, Is.EqualTo("failed"));
            Assert.That(OrderInfoProvider.GetOrderInfo(cart.OrderId).OrderIsPaid, Is.False);
        }


        [Test]
        public void AuthorizeNet_MissingCartUrlOrGateway_GiveTheirErrors()
        {
            var provider = new CMSAuthorizeNetProvider();
            provider.ProcessPayment();
            Assert.That(provider.ErrorMessage, Is.EqualTo("paymentgatewayprovider.paymentdatanotfound"));

            provider = new CMSAuthorizeNetProvider { ShoppingCartInfoObj = CreateCart("") };
            provider.ProcessPayment();
            Assert.That(provider.ErrorMessage, Is.EqualTo("PaymentGatewayProvider.UrlNotDefined"));

            mGateway.Close();
            provider = new CMSAuthorizeNetProvider { ShoppingCartInfoObj = CreateCart(mGatewayUrl) };
            provider.ProcessPayment();
            Assert.That(provider.ErrorMessage, Is.EqualTo("PaymentGatewayProvider.ConnectionFailed"));
        }


        [Test]
        public void PayPal_PaymentRequest_CarriesTheOrderAndTheSiteSettings()
        {
            var cart = CreateCart(mGatewayUrl);
            var parameters = new Hashtable();

            string error = new CMSPayPalProvider { ShoppingCartInfoObj = cart }.InitializePaymentRequest(parameters);

            Assert.That(error, Is.Empty);
            Assert.That(parameters["cmd"], Is.EqualTo("_xclick"));
            Assert.That(parameters["invoice"], Is.EqualTo(cart.OrderId));
            Assert.That(parameters["amount"], Is.EqualTo("12.5"));
            Assert.That(parameters["currency_code"], Is.EqualTo("USD"));
            Assert.That(parameters["business"], Is.EqualTo("shop@x.test"));
            Assert.That(parameters["notify_url"], Is.EqualTo("/PayPalIPN.aspx"));
            Assert.That(parameters["return"], Is.EqualTo("/Order.aspx?orderid=" + cart.OrderId));
        }


        [Test]
        public void PayPal_Notification_IsConfirmedByTheGatewayAndComparedWithTheOrder()
        {
            mAnswer = "VERIFIED";
            var provider = new CMSPayPalProvider { ShoppingCartInfoObj = CreateCart(mGatewayUrl) };
            var notification = new NameValueCollection { { "receiver_email", "SHOP@x.test" }, { "mc_gross", "12.5" }, { "mc_currency", "usd" } };

            Assert.That(provider.ConfirmPayment(notification), Is.EqualTo("VERIFIED"));
            Assert.That(mPosted["cmd"], Is.EqualTo("_notify-validate"));
            Assert.That(mPosted["mc_gross"], Is.EqualTo("12.5"));
            Assert.That(provider.ComparePaymentDataToOrderData(notification), Is.Empty);

            notification["mc_currency"] = "EUR";
            notification["mc_gross"] = "10";
            Assert.That(provider.ComparePaymentDataToOrderData(notification), Is.EqualTo("PayPal.OrderTotalPriceValidationFailedPayPal.CurrencyValidationFailed"));
        }


        [Test]
        public void PaymentOption_CreatesTheProviderOfItsClass()
        {
            WebFormsTestSetup.Execute("DELETE FROM COM_PaymentOption WHERE PaymentOptionID = 9301; INSERT INTO COM_PaymentOption (PaymentOptionID, PaymentOptionName, PaymentOptionDisplayName, PaymentOptionClassName, PaymentOptionAssemblyName) " +
                "VALUES (9301, 'AuthorizeNet', 'Card', 'CMS.Ecommerce.Web.UI.CMSAuthorizeNetProvider', 'CMS.Web')");

            Assert.That(CMSPaymentGatewayProvider.GetPaymentGatewayProvider(9301), Is.InstanceOf<CMSAuthorizeNetProvider>());
        }
    }
}
