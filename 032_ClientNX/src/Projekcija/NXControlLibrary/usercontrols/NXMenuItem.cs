using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NXControlLibrary.UserControls
{
    /// <summary>
    /// NXMenuItem user control provides:
    /// - smart control that ether work as button with event on button itself
    /// - parent nav item that trigger funcion to display or collaps the buttons it conatains.
    /// - attached stackpanel, when activated, to host buttons that will do something when clicked.
    /// - groupimageSource to display "direct link" button image content, wich also capable of displaying notifications count on that image
    /// - can have text inside of main menu item, can be latter programatically updated.  
    /// - attached subbuttons can be sorted by their content.
    /// </summary>
    public partial class NXMenuItem : System.Windows.Controls.UserControl
    {
        private ImageSource _expandDownImgSource;
        private ImageSource _expandUpImgSource;

        private bool _useAsDirectButton;

        private Button _nxMIBtn;

        private List<System.Windows.Controls.Button> _listOfButtons;

        public event RoutedEventHandler SubMenuBtnClick;

        private int _numberOfNotifications;

        /// <summary>
        /// when set, automaticly show notification if value is greater then 0
        /// </summary>
        public int NumberOfNotifications
        {
            get
            {
                return _numberOfNotifications;
            }

            set
            {
                _numberOfNotifications = value;

                if (_numberOfNotifications <= 0)
                {
                    //if value is 0 or less collapse the notification
                    pnlNotification.Visibility = System.Windows.Visibility.Collapsed;
                }
                else
                {
                    //if value is grater then 0 set notification visibility to visible, and set txtNumber to show value
                    txtNumber.Content = _numberOfNotifications.ToString();
                    pnlNotification.Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Used to set notifications to 0, and dissapear it.
        /// </summary>
        public void ResetNotifications()
        {
            try
            {
                this.NumberOfNotifications = 0;
            }
            catch { }
        }

        #region ButtonContent Property | String

        /// <summary>
        /// Gets or sets the text of the main menu item.
        /// </summary>
        public string ButtonContent
        {
            get
            {
                return this.MainBtnContent.Text;
            }
            set
            {
                this.MainBtnContent.Text = value;
            }
        }

        #endregion

        #region GroupImageSource Property | ImageSource

        /// <summary>
        /// Gets or sets the group image (the one displayed on the left side).
        /// Setting it clears the background of the image holder.
        /// </summary>
        public ImageSource GroupImageSource
        {
            get
            {
                return this.groupImage.Source;
            }
            set
            {
                this.groupImage.Source = value;
                this.StackPnlImageHolderBackground = null;
            }
        }

        public Brush StackPnlImageHolderBackground
        {
            get
            {
                return stackPnlGroupImgHolder.Background;
            }
            set
            {
                this.stackPnlGroupImgHolder.Background = value;
            }
        }

        #endregion

        #region Property ExpandDownImageSource

        /// <summary>
        /// Gets or sets the expand image shown while the sub buttons are collapsed.
        /// </summary>
        public System.Windows.Media.ImageSource ExpandDownImageSource
        {
            get
            {
                return _expandDownImgSource;
            }
            set
            {
                _expandDownImgSource = value;
            }
        }

        #endregion

        #region Property ExpandUpImageSource

        /// <summary>
        /// Gets or sets the expand image shown while the sub buttons are visible.
        /// </summary>
        public System.Windows.Media.ImageSource ExpandUpImageSource
        {
            get
            {
                return _expandUpImgSource;
            }
            set
            {
                _expandUpImgSource = value;
            }
        }

        #endregion

        #region Property Use as Direct Button

        /// <summary>
        /// Gets or sets whether the menu item works as a direct button instead of an expandable menu.
        /// </summary>
        public bool UseAsDirectButton
        {
            get
            {
                return _useAsDirectButton;
            }
            //ovim se podešava da li se radi o običnom meniu koji se expanduje ili o "klikabilnom" dugmetu.
            set
            {
                _useAsDirectButton = value;
                DirectButtonUsage();
            }
        }

        #endregion

        #region Property Require: NxMIButton

        public System.Windows.Controls.Button NxMIButton
        {
            get
            {
                return this._nxMIBtn;
            }
            set
            {
                this.nxMIButton = this._nxMIBtn = value;
                this._nxMIBtn.Click += Button_Click;
            }
        }

        #endregion

        #region Constructor

        public NXMenuItem()
        {
            InitializeComponent();

            _useAsDirectButton = false;

            _nxMIBtn = nxMIButton;
            
            _nxMIBtn.Click += Button_Click;

            this._listOfButtons = new List<System.Windows.Controls.Button>();
        }
        #endregion

        #region Events

        private void NXMenuItem_SubMenuBtnClick(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A & B provided;  A < B === true
        /// A & A provided; A == A === true
        /// A & B provided; A > B === false
        /// A is alphanumeric; 1a < 1b === @as long both strings contain same pattern of 0-9 and a-Z
        /// A is number; 1<2 === @as long both strings are numbers
        /// </summary>
        /// <param name="strA">Sting A</param>
        /// <param name="strB">String B</param>
        /// <returns></returns>
        private bool IsAlphanumeric(string strA, string strB)
        {
            bool isSmaller = false;
            int intA;
            int intB;

            int nCompValue = strA.CompareTo(strB);

            if (nCompValue < 0 || nCompValue == 0)
            {
                isSmaller = true;
            }

            if (nCompValue != 0)
            {
                string strAAlphaNumeric = "";
                string strBAlphaNumeric = "";
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"\d+");
                System.Text.RegularExpressions.Match match = regex.Match(strA);
                System.Text.RegularExpressions.Match match2 = regex.Match(strB);

                while (match.Success)
                {
                    strAAlphaNumeric += match.Value;
                    match = match.NextMatch();
                }

                while (match2.Success)
                {
                    strBAlphaNumeric += match2.Value;
                    match2 = match2.NextMatch();
                }

                if (int.TryParse(strAAlphaNumeric, out intA) | int.TryParse(strBAlphaNumeric, out intB))
                {
                    //if either contains a number, compare the numbers instead of the string values.
                    if (intA <= intB)
                    {
                        isSmaller = true;
                    }
                    else
                    {
                        isSmaller = false;
                    }
                }
            }

            return isSmaller;
        }

        /// <summary>
        /// Helper function to sort stackpanel children by button content. Either provide specific stackpanel or will use internal one (StackMenuButtons).
        /// </summary>
        /// <param name="sp">Stacpanle that contains controls.</param>
        public void SortStackPanel(StackPanel sp = null)
        {
            if (sp == null)
            {
                sp = this.StackMenuBtns;
            }

            List<Button> listOfButton = new List<Button>();

            foreach (var c in sp.Children)
            {
                if (c is Button)
                {
                    listOfButton.Add(c as Button);
                }
            }

            for (int j = 0; j < listOfButton.Count; j++)
            {
                Button item = listOfButton[j];

                if (sp.Children.Contains(item))
                {
                    sp.Children.Remove(item);
                }
            }


            Button[] arr = listOfButton.ToArray();

            for (int i = 0; i < arr.Length; i++)
            {
                for (int j = i + 1; j < arr.Length; j++)
                {
                    Button _btnA = arr[i];

                    Button _btnB = arr[j];

                    if (!IsAlphanumeric(_btnA.Content.ToString(), _btnB.Content.ToString()))
                    {
                        //Yalnızca A.Content  >  B.Content olduğunda değiştir
                        Button temp = arr[i];
                        arr[i] = arr[j];
                        arr[j] = temp;
                    }
                }
            }

            foreach (Button btn in arr)
            {
                sp.Children.Add(btn);
            }
        }

        public void AddSubMenuButton(string content, System.Windows.RoutedEventHandler click = null, string name = "")
        {
            NXMenuItemButton nxMenuBtn = new NXMenuItemButton();

            nxMenuBtn.Width = StackMenuBtns.Width;
            nxMenuBtn.Height = 25;
            nxMenuBtn.Style = (Style)this.FindResource("MyMenuButtonStyle");
            nxMenuBtn.Content = content.ToUpper();

            if (name != "")
            {
                nxMenuBtn.Name = name;
            }

            if (click != null)
            {
                nxMenuBtn.Click += click;
            }
            
            StackMenuBtns.Children.Add(nxMenuBtn);

            switch (this.StackMenuBtns.Visibility)
            {
                case Visibility.Collapsed:
                case Visibility.Hidden:
                    {
                        expandImg.Source = _expandDownImgSource;
                        break;
                    }
                case Visibility.Visible:
                default:
                    {
                        expandImg.Source = _expandUpImgSource;
                        break;
                    }
            }
        }

        public bool SetSubMenuButtonVisibility(Visibility vis, string subButtonName)
	    {
            try
            {
                foreach (var subbttn in this.StackMenuBtns.Children)
                {
                    if (subbttn.GetType() == typeof(NXMenuItemButton))
                    {
                        NXMenuItemButton buttonOkay = subbttn as NXMenuItemButton;

                        if (buttonOkay.Name == subButtonName)
                        {
                            buttonOkay.Visibility = vis;
                        }
                    }
                }

                return true;
            }
            catch
            {
                return false;
            }
	    }

        public bool GetSubMenuButtonsIsAnyVisible()
        {
            try
            {
                foreach (var subbttn in this.StackMenuBtns.Children)
                {
                    if (subbttn.GetType() == typeof(NXMenuItemButton))
                    {
                        NXMenuItemButton buttonOkay = subbttn as NXMenuItemButton;

                        if (buttonOkay.Visibility == System.Windows.Visibility.Visible)
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            catch
            {
                return false;
            }
        }



        private void btn_Click(object sender, RoutedEventArgs e)
        {
            this.RaiseButtonClickEvent();
        }

        /// <summary>
        /// Used to change color if button is clicked, and every other button is something else then active.
        /// </summary>
        /// <param name="b">Active button</param>
        public void RefreshActiveButton(System.Windows.Controls.Button b)
        {
            foreach (Button btn in StackMenuBtns.Children)
            {
                if (btn == b)
                {
                    btn.Tag = true;
                }
                else
                {
                    btn.Tag = false;
                }
            }
        }

        #endregion

        #region Functions

        private void RaiseButtonClickEvent()
        {
            if (SubMenuBtnClick != null)
                SubMenuBtnClick(this, null);
        }

        //expand image button click
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (_useAsDirectButton == false)
            {
                this.RefreshStackPnlGraphics();
            }
        }

        private void RefreshStackPnlGraphics()
        {
            switch (StackMenuBtns.Visibility)
            {
                case Visibility.Collapsed:
                case Visibility.Hidden:
                    {
                        StackMenuBtns.Visibility = Visibility.Visible;

                        if (this._expandUpImgSource != null)
                        {
                            expandImg.Source = _expandUpImgSource;
                        }

                        break;
                    }
                case Visibility.Visible:
                default:
                    {
                        StackMenuBtns.Visibility = Visibility.Collapsed;

                        if (this._expandDownImgSource != null)
                        {
                            expandImg.Source = _expandDownImgSource;
                        }

                        break;
                    }
            }
        }

        public void DirectButtonUsage()
        {
            if (_useAsDirectButton == true)
            {
                expandImg.Visibility = Visibility.Hidden;
            }
            else
            {
                expandImg.Visibility = Visibility.Visible;
            }
        }

        public void StackMenuBtnsVisibility(Visibility v)
        {
            this.StackMenuBtns.Visibility = v;
            this.RefreshStackPnlGraphics();
        }

        #endregion
    }
}
