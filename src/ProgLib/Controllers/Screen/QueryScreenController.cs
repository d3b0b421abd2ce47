using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Foundation;
using ProgLib.Controllers.Detail;
using ProgLib.Enumerations;
using ProgLib.Extensions;
using ProgLib.Model;
using UIKit;
using EvviVio.Messages;
using EvviVio.Model.Details;
using ProgLib.Controllers.Data;

namespace ProgLib.Controllers.Screen
{
    [Register("QueryScreenController")]
    public class QueryScreenController : TabScreenController, ITextInput
    {
        private object response;
        private List<UIView> textFields = new List<UIView>();
        private KeyBoardNavigator keyboardNavigator;

        public QueryScreenController() : base("QueryScreenController")
        {
            DataController = new QueryDataController(this);
        }

        #region | Overrides |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void PrepareRun()
        {
            ProgressActivity.ShowProgressDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CompleteRun(bool hasData)
        {
            ProgressActivity.HideProgressDialog();
        }

        public string QueryText
        {
            get => txtQuery.Text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                txtQuery.BeginInvokeOnMainThread(() =>
                {
                    txtQuery.Text = value;

                    if (value.LengthStripped() > 0)
                        ShowRow(value.NumberOfLines() - 1);
                });
            }
        }

        public string ResultText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                txtResult.BeginInvokeOnMainThread(() => 
                {
                    txtResult.Text = value;

                    if (value.LengthStripped() > 0)
                        ShowRow(value.NumberOfLines() - 1);

                    bottomBarView.Hidden = false;
                    buttonRun.Hidden = true;
                    buttonTable.Hidden = NonQuery;
                });
            }
        }

        public bool NonQuery
        {
            get => switchNonQuery.On;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Back to the query: the run button shows again.
                if (!value)
                {
                    buttonRun.Hidden = false;
                    return;
                }

                labelNonQuery.Hidden = value;
                switchNonQuery.Hidden = true;
                buttonTable.Hidden = value;
                buttonBack.Hidden = true;
                labelResult.Hidden = value;
                resultLeadingConstraint.Active = false;
                resultTextLeadingConstraint.Active = false;
                queryTextLeadingConstraint.Constant = -NavigationController.NavigationBar.Frame.Width;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ApplyTheme()
        {
            base.ApplyTheme();

            NavigationController.NavigationBar.TitleTextAttributes = new UIStringAttributes()
            {
                ForegroundColor = Theme.FontColor,
                Font = UIFont.FromName(Font.Regular, Font.LargeSize)
            };

            txtQuery.Layer.BorderColor = Theme.LightGray.CGColor;
            txtQuery.Layer.BorderWidth = 1;
            txtResult.Layer.BorderColor = Theme.LightGray.CGColor;
            txtResult.Layer.BorderWidth = 1;

            buttonRun.BackgroundColor = Theme.BackgroundColor;
            buttonTable.BackgroundColor = Theme.BackgroundColor;
            buttonBack.BackgroundColor = Theme.BackgroundColor;
        }

        public List<UIView> TextFields
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => textFields;
        }

        public EvviVio.Instruments.OrderedDictionary<string, Type> CustomInputViews
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => new EvviVio.Instruments.OrderedDictionary<string, Type>();
        }

        /// <summary>A query is always entered anew.</summary>
        public bool IsViewMode => false;

        public bool IsAddMode => true;
        #endregion

        #region | Lifecycle |
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AfterViewDidLoad()
        {
            base.AfterViewDidLoad();

            textFields = new List<UIView>();

            base.ViewWillAppear(false);

            bottomBarView.Hidden = true;
            buttonRun.Hidden = false;
            buttonTable.Hidden = true;

            queryTextLeadingConstraint.Constant = -(NavigationController?.NavigationBar.Frame.Width ?? 0);

            Title = Strings.Query;

            labelNonQuery.Text = "  " + Strings.NonQueryOperation + "  ";
            labelResult.Text = "  " + Strings.Result + "  ";

            buttonRun.SetTitle(Strings.Run, UIControlState.Normal);
            buttonTable.SetTitle(Strings.Table, UIControlState.Normal);

            buttonRun.TouchUpInside += ButtonRun_Click;
            buttonBack.TouchUpInside += ButtonBack_Click;
            buttonTable.TouchUpInside += ButtonTable_Click;

            keyboardNavigator = new KeyBoardNavigator(this, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowRow(int row)
        {
            txtQuery.GoToRow(row);
            txtResult.GoToRow(row);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save()
        {
            Session[BridgeSession.Key.QueryText.ToString()] = txtQuery.Text;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLayoutSubviews()
        {
            base.ViewDidLayoutSubviews();
        }
        #endregion

        #region | Designer |
        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIView bottomBarView { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIButton buttonBack { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIButton buttonRun { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIButton buttonTable { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UILabel labelNonQuery { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UILabel labelResult { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.NSLayoutConstraint queryTextLeadingConstraint { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.NSLayoutConstraint resultLeadingConstraint { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.NSLayoutConstraint resultTextLeadingConstraint { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UISwitch switchNonQuery { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UIView topBarView { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UITextView txtQuery { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [Foundation.Outlet]
        [System.CodeDom.Compiler.GeneratedCode("iOS Designer", "1.0")]
        UIKit.UITextView txtResult { [MethodImpl(MethodImplOptions.NoInlining)] set; get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            if (bottomBarView != null)
            {
                bottomBarView.Dispose();
                bottomBarView = null;
            }

            if (buttonBack != null)
            {
                buttonBack.Dispose();
                buttonBack = null;
            }

            if (buttonRun != null)
            {
                buttonRun.Dispose();
                buttonRun = null;
            }

            if (buttonTable != null)
            {
                buttonTable.Dispose();
                buttonTable = null;
            }

            if (labelNonQuery != null)
            {
                labelNonQuery.Dispose();
                labelNonQuery = null;
            }

            if (labelResult != null)
            {
                labelResult.Dispose();
                labelResult = null;
            }

            if (queryTextLeadingConstraint != null)
            {
                queryTextLeadingConstraint.Dispose();
                queryTextLeadingConstraint = null;
            }

            if (resultLeadingConstraint != null)
            {
                resultLeadingConstraint.Dispose();
                resultLeadingConstraint = null;
            }

            if (resultTextLeadingConstraint != null)
            {
                resultTextLeadingConstraint.Dispose();
                resultTextLeadingConstraint = null;
            }

            if (switchNonQuery != null)
            {
                switchNonQuery.Dispose();
                switchNonQuery = null;
            }

            if (topBarView != null)
            {
                topBarView.Dispose();
                topBarView = null;
            }

            if (txtQuery != null)
            {
                txtQuery.Dispose();
                txtQuery = null;
            }

            if (txtResult != null)
            {
                txtResult.Dispose();
                txtResult = null;
            }
        }
        #endregion

        #region | Event Handlers |
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ButtonRun_Click(object sender, EventArgs e)
        {
            txtQuery.ResignFirstResponder();

            var operation = txtQuery.Text;

            txtResult.Text = string.Empty;

            if (operation.LengthStripped() == 0)
            {
                ProgLib.Instruments.MessageHelper.ShowMessage(Resources.invalidQuery);
                return;
            }

            Save();

            // The text runs as a non-query or a query, through the tab's data controller.
            ((QueryDataController)DataController).ExecuteQuery(NonQuery ? new Query { NonQuery = operation } : new Query { QueryText = operation }, DispatchResponse);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ButtonBack_Click(object sender, EventArgs e)
        {
            bottomBarView.Hidden = true;
            NonQuery = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ButtonClear_Click(object sender, EventArgs e)
        {
            txtResult.Text = string.Empty;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ButtonTable_Click(object sender, EventArgs e)
        {
            var xml = response as string;

            if (xml.LengthStripped() > 0)
                NavigationController.PushViewController(TabularDataScreenController.New(xml), true);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DispatchResponse(BridgeResponse bridgeResponse)
        {
            response = bridgeResponse.Data;

            switch (bridgeResponse.Discriminator)
            {
                case BridgeResponseDiscriminator.Status:
                    var result = (int)bridgeResponse.Data;
                    ResultText = "RESULT: " + (result < 0 ? "FAILURE" : "SUCCESS");
                    break;
                case BridgeResponseDiscriminator.XmlOfList:
                    ResultText = "Success";

                    txtResult.Font = UIFont.BoldSystemFontOfSize(10);
                    txtResult.TextColor = Theme.Green;
                    break;
                case BridgeResponseDiscriminator.Text:
                    ResultText = bridgeResponse.Data.ToString();
                    txtResult.TextColor = Theme.FontColor;
                    break;
                case BridgeResponseDiscriminator.Error:
                    ProgLib.Instruments.MessageHelper.ShowMessage(bridgeResponse.Data.ToString(), true);
                    break;
            }
        }
    }
}
