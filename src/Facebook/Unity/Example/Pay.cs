/*
 * Shows a product text field and a button that starts a Canvas payment for the entered product,
 * with the result going to the inherited HandleResult handler.
 */
namespace Facebook.Unity.Example
{
    using Facebook.Unity;
    using UnityEngine;

    internal class Pay : MenuBase
    {
        private string payProduct = string.Empty;

        protected override void GetGui()
        {
            this.LabelAndTextField("Product: ", ref this.payProduct);

            if (this.Button("Call Pay"))
            {
                this.CallFBPay();
            }

            GUILayout.Space(10);
        }

        private void CallFBPay()
        {
            // The product is sent as typed with action "purchaseitem" and quantity 1; the optional
            // arguments are left null.
            FB.Canvas.Pay(this.payProduct, "purchaseitem", 1, null, null, null, null, null, this.HandleResult);
        }
    }
}
