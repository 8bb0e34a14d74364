-- Data of the example Web Forms host (PostgreSQL), applied after 048_CMS/src/CMS/DataEngine/Schema/CMS.sql; it can be applied again.
-- The site answers on 127.0.0.1; the payment options' gateway URLs point at the payment gateways stand-in (stubs/PaymentGateways).
INSERT INTO CMS_Site (SiteID, SiteName, SiteDomainName) VALUES (1, 'WebFormsHost', '127.0.0.1') ON CONFLICT DO NOTHING;

DELETE FROM CMS_SettingsKey WHERE KeyName IN ('CMSPayPalBusiness', 'CMSPayPalNotifyUrl', 'CMSPayPalReturnUrl', 'CMSPaypalCancelReturnUrl',
    'CMSAuthorizeNETTestMode', 'CMSAuthorizeNETAPILogin', 'CMSAuthorizeNETTransactionKey');
INSERT INTO CMS_SettingsKey (KeyName, KeyValue, SiteID) VALUES
    ('CMSPayPalBusiness', 'shop@example.test', 1),
    ('CMSPayPalNotifyUrl', '~/PayPalIPN.aspx', 1),
    ('CMSPayPalReturnUrl', '~/Order.aspx?orderid={orderid}', 1),
    ('CMSPaypalCancelReturnUrl', '~/Checkout.aspx', 1),
    ('CMSAuthorizeNETTestMode', 'true', 1),
    ('CMSAuthorizeNETAPILogin', 'webformshost', 1),
    ('CMSAuthorizeNETTransactionKey', 'key42', 1);

INSERT INTO COM_PaymentOption (PaymentOptionID, PaymentOptionName, PaymentOptionDisplayName, PaymentOptionSiteID, PaymentOptionPaymentGateUrl, PaymentOptionClassName, PaymentOptionAssemblyName) VALUES
    (1, 'PayPal', 'PayPal', 1, 'http://127.0.0.1:8097/paypal', 'CMS.Ecommerce.Web.UI.CMSPayPalProvider', 'CMS.Web'),
    (2, 'AuthorizeNet', 'Credit card (Authorize.Net)', 1, 'http://127.0.0.1:8097/authorizenet', 'CMS.Ecommerce.Web.UI.CMSAuthorizeNetProvider', 'CMS.Web')
    ON CONFLICT DO NOTHING;

INSERT INTO Personas_Persona (PersonaID, PersonaName, PersonaDisplayName, PersonaSiteID) VALUES
    (1, 'Buyer', 'Buyer', 1), (2, 'Reseller', 'Reseller', 1), (3, 'Student', 'Student', 1), (4, 'Teacher', 'Teacher', 1),
    (5, 'Engineer', 'Engineer', 1), (6, 'Manager', 'Manager', 1), (7, 'Designer', 'Designer', 1)
    ON CONFLICT DO NOTHING;

INSERT INTO COM_DiscountCoupon (DiscountCouponID, DiscountCouponCode, DiscountCouponSiteID, DiscountCouponValidFrom, DiscountCouponValidTo) VALUES
    (1, 'SPRING', 1, NULL, NULL), (2, 'EXPIRED', 1, NULL, '2000-01-01'), (3, 'FUTURE', 1, '2999-01-01', NULL), (4, 'GLOBAL', NULL, NULL, NULL)
    ON CONFLICT DO NOTHING;

INSERT INTO CMS_Tag (TagID, TagName, TagGroupID) VALUES (101, 'web forms', 1), (102, 'webhost', 1), (103, 'payment', 1) ON CONFLICT DO NOTHING;

INSERT INTO OM_Contact (ContactID, ContactGUID, ContactEmail, ContactFirstName, ContactLastName) VALUES
    (101, '6f1c2a10-5b7e-4c55-9a51-2d3b7e0c4a01', 'ann@example.test', 'Ann', 'Lee') ON CONFLICT DO NOTHING;

INSERT INTO COM_OrderStatus (StatusID, StatusName, StatusDisplayName, StatusColor, StatusSiteID) VALUES
    (1, 'New', 'New', '#5a7ad8', 1), (2, 'Paid', 'Paid', '#4cb648', 1) ON CONFLICT DO NOTHING;
INSERT INTO COM_Order (OrderID, OrderSiteID, OrderStatusID, OrderTotalPrice, OrderIsPaid) VALUES
    (1001, 1, 1, 25.5, false), (1002, 1, 2, 99, true) ON CONFLICT DO NOTHING;

INSERT INTO COM_SKU (SKUID, SKUName, SKUSiteID, SKUPrice) VALUES (1, 'Mug', 1, 5) ON CONFLICT DO NOTHING;
