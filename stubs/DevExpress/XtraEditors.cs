// Stands in for the DevExpress controls, which no registry here serves: plain Windows Forms code
// with only the members the program's forms use.
namespace DevExpress.XtraEditors
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;

    public class SimpleButton : Button
    {
    }

    public enum LabelAutoSizeMode
    {
        Default,
        None,
        Horizontal,
        Vertical
    }

    /// <summary>
    /// A label whose Appearance and AutoSizeMode are applied to it as they are set.
    /// </summary>
    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode;

        public LabelControl()
        {
            Appearance = new LabelAppearance(this);
            AutoSize = true;
        }

        public LabelAppearance Appearance { get; private set; }

        /// <summary>
        /// Vertical keeps the width and grows the height to the wrapped text; Horizontal and
        /// Default fit the label to its text; None keeps the size as set.
        /// </summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                FitHeight();
            }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            FitHeight();
        }

        private void FitHeight()
        {
            if (autoSizeMode == LabelAutoSizeMode.Vertical)
                Height = Math.Max(Font.Height, TextRenderer.MeasureText(Text, Font, new Size(Width, 0), TextFormatFlags.WordBreak).Height);
        }

        public class LabelAppearance
        {
            private readonly Label owner;

            internal LabelAppearance(Label owner)
            {
                this.owner = owner;
                TextOptions = new LabelTextOptions(owner);
            }

            public Font Font
            {
                get { return owner.Font; }
                set { owner.Font = value; }
            }

            public LabelTextOptions TextOptions { get; private set; }
        }

        public class LabelTextOptions
        {
            private readonly Label owner;
            private HorzAlignment hAlignment;

            internal LabelTextOptions(Label owner)
            {
                this.owner = owner;
            }

            public HorzAlignment HAlignment
            {
                get { return hAlignment; }
                set
                {
                    hAlignment = value;
                    owner.TextAlign = value == HorzAlignment.Center ? ContentAlignment.TopCenter
                        : value == HorzAlignment.Far ? ContentAlignment.TopRight : ContentAlignment.TopLeft;
                }
            }
        }
    }

    /// <summary>
    /// A text box whose text is its EditValue; EditValueChanged is raised when the text changes.
    /// </summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new TextEditProperties(this);
        }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public TextEditProperties Properties { get; private set; }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        public class TextEditProperties : ISupportInitialize
        {
            private readonly TextBox owner;

            internal TextEditProperties(TextBox owner)
            {
                this.owner = owner;
            }

            public char PasswordChar
            {
                get { return owner.PasswordChar; }
                set { owner.PasswordChar = value; }
            }

            public void BeginInit()
            {
            }

            public void EndInit()
            {
            }
        }
    }
}
