/*
 * Provides a window for typing a free-form description and writing it into a Python plugin file as
 * a quoted string. Every edit in the rich text box is escaped into a hidden, read-only text box,
 * so saving only ever reads that already-escaped literal. Saving asks for a .py file, rewrites
 * every line containing ".desc" so that everything after its first "=" becomes the literal, and
 * writes all lines back to the same file. A right-click menu on the editor offers find, find next,
 * selection, clipboard, undo/redo and delete commands. Find next relies on iCompare and iPrevious,
 * which Find sets. InitializeComponent creates the controls, and the property setters it assigns
 * through attach their event handlers.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Advanced_Ship_Description_Writer
{
    /// <summary>
    /// Designer-style form whose controls are reached through wrapper properties rather than the
    /// backing fields directly, so that event wiring happens on assignment.
    /// </summary>
    [DesignerGenerated]
    public class Form1 : Form
    {
        /// <summary>
        /// Container that owns the context menu strip, because the strip is built with it; Dispose
        /// releases it together with the form.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Backing fields for the control properties below; code should assign through the
        /// properties, since only the setters attach and detach event handlers.
        /// </summary>
        [AccessedThroughProperty("RichTextBox1")]
        private RichTextBox _RichTextBox1;

        [AccessedThroughProperty("Label1")]
        private Label _Label1;

        /// <summary>
        /// Hidden, read-only box holding the escaped description wrapped in double quotes; it is
        /// the only source the save handler writes into the plugin.
        /// </summary>
        [AccessedThroughProperty("TextBox1")]
        private TextBox _TextBox1;

        [AccessedThroughProperty("Button1")]
        private Button _Button1;

        [AccessedThroughProperty("Button2")]
        private Button _Button2;

        [AccessedThroughProperty("ContextMenuStrip1")]
        private ContextMenuStrip _ContextMenuStrip1;

        [AccessedThroughProperty("SelectAllToolStripMenuItem")]
        private ToolStripMenuItem _SelectAllToolStripMenuItem;

        [AccessedThroughProperty("DeleteToolStripMenuItem")]
        private ToolStripMenuItem _DeleteToolStripMenuItem;

        [AccessedThroughProperty("CopyToolStripMenuItem")]
        private ToolStripMenuItem _CopyToolStripMenuItem;

        [AccessedThroughProperty("PasteToolStripMenuItem")]
        private ToolStripMenuItem _PasteToolStripMenuItem;

        [AccessedThroughProperty("CutToolStripMenuItem")]
        private ToolStripMenuItem _CutToolStripMenuItem;

        [AccessedThroughProperty("DeselectToolStripMenuItem")]
        private ToolStripMenuItem _DeselectToolStripMenuItem;

        [AccessedThroughProperty("DeleteAllToolStripMenuItem")]
        private ToolStripMenuItem _DeleteAllToolStripMenuItem;

        [AccessedThroughProperty("FindToolStripMenuItem")]
        private ToolStripMenuItem _FindToolStripMenuItem;

        /// <summary>
        /// Search term typed by the user, read by both Find and Find Next.
        /// </summary>
        [AccessedThroughProperty("TextBox2")]
        private TextBox _TextBox2;

        [AccessedThroughProperty("Label3")]
        private Label _Label3;

        [AccessedThroughProperty("FindNextToolStripMenuItem")]
        private ToolStripMenuItem _FindNextToolStripMenuItem;

        [AccessedThroughProperty("ToolStripSeparator3")]
        private ToolStripSeparator _ToolStripSeparator3;

        [AccessedThroughProperty("ToolStripSeparator2")]
        private ToolStripSeparator _ToolStripSeparator2;

        [AccessedThroughProperty("UndoToolStripMenuItem")]
        private ToolStripMenuItem _UndoToolStripMenuItem;

        [AccessedThroughProperty("ToolStripSeparator4")]
        private ToolStripSeparator _ToolStripSeparator4;

        [AccessedThroughProperty("RedoToolStripMenuItem")]
        private ToolStripMenuItem _RedoToolStripMenuItem;

        [AccessedThroughProperty("ToolStripSeparator5")]
        private ToolStripSeparator _ToolStripSeparator5;

        [AccessedThroughProperty("Button3")]
        private Button _Button3;

        [AccessedThroughProperty("CheckBox1")]
        private CheckBox _CheckBox1;

        [AccessedThroughProperty("OpenFileDialog1")]
        private OpenFileDialog _OpenFileDialog1;

        /// <summary>
        /// Escaped form of the editor text without the surrounding quotes, rebuilt in full on every
        /// text change.
        /// </summary>
        public string sInput;

        /// <summary>
        /// Offset just past the last match, where Find Next resumes; -1 means no search is in
        /// progress and Find Next does nothing.
        /// </summary>
        public int iCompare;

        /// <summary>
        /// iCompare from before the latest Find Next, kept so the new position can be compared with
        /// it to detect that the search has run out.
        /// </summary>
        public int iPrevious;

        /// <summary>
        /// Load is hooked before InitializeComponent runs, and the search state starts at -1,
        /// meaning "no active search".
        /// </summary>
        public Form1()
        {
            Load += Form1_Load;
            sInput = "";
            iCompare = -1;
            iPrevious = -1;
            InitializeComponent();
        }

        /// <summary>
        /// Disposes the component container only when called from Dispose rather than a finalizer,
        /// and always lets the base form release its own handle via the finally block.
        /// </summary>
        [DebuggerNonUserCode]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                    components.Dispose();
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Creates every control and sets its layout and text. Each control is assigned through its
        /// property, so handlers get hooked as it goes. The context menu items are added in their
        /// display order, with separators between the find, selection, clipboard, undo and delete
        /// groups. The description box TextBox1 is hidden and read-only. The file dialog only lists
        /// .py files. Layout is suspended while properties are set, then resumed once at the end.
        /// </summary>
        [DebuggerStepThrough]
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            RichTextBox1 = new RichTextBox();
            Label1 = new Label();
            TextBox1 = new TextBox();
            Button1 = new Button();
            Button2 = new Button();
            ContextMenuStrip1 = new ContextMenuStrip(components);
            FindToolStripMenuItem = new ToolStripMenuItem();
            FindNextToolStripMenuItem = new ToolStripMenuItem();
            ToolStripSeparator5 = new ToolStripSeparator();
            SelectAllToolStripMenuItem = new ToolStripMenuItem();
            DeselectToolStripMenuItem = new ToolStripMenuItem();
            ToolStripSeparator3 = new ToolStripSeparator();
            CutToolStripMenuItem = new ToolStripMenuItem();
            CopyToolStripMenuItem = new ToolStripMenuItem();
            PasteToolStripMenuItem = new ToolStripMenuItem();
            ToolStripSeparator4 = new ToolStripSeparator();
            UndoToolStripMenuItem = new ToolStripMenuItem();
            RedoToolStripMenuItem = new ToolStripMenuItem();
            ToolStripSeparator2 = new ToolStripSeparator();
            DeleteToolStripMenuItem = new ToolStripMenuItem();
            DeleteAllToolStripMenuItem = new ToolStripMenuItem();
            TextBox2 = new TextBox();
            Label3 = new Label();
            Button3 = new Button();
            CheckBox1 = new CheckBox();
            OpenFileDialog1 = new OpenFileDialog();
            ContextMenuStrip1.SuspendLayout();
            SuspendLayout();
            RichTextBox1.AcceptsTab = true;
            RichTextBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            RichTextBox1.DetectUrls = false;
            RichTextBox1.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 238);
            RichTextBox1.Location = new Point(14, 36);
            RichTextBox1.Name = "RichTextBox1";
            RichTextBox1.Size = new Size(600, 305);
            RichTextBox1.TabIndex = 0;
            RichTextBox1.TabStop = false;
            RichTextBox1.Text = "";
            Label1.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 238);
            Label1.Location = new Point(10, 10);
            Label1.Name = "Label1";
            Label1.Size = new Size(156, 15);
            Label1.TabIndex = 2;
            Label1.Text = "Input ship description here:";
            TextBox1.Location = new Point(251, 411);
            TextBox1.Name = "TextBox1";
            TextBox1.ReadOnly = true;
            TextBox1.Size = new Size(126, 21);
            TextBox1.TabIndex = 5;
            TextBox1.TabStop = false;
            TextBox1.Visible = false;
            Button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Button1.Location = new Point(14, 407);
            Button1.Name = "Button1";
            Button1.Size = new Size(230, 27);
            Button1.TabIndex = 6;
            Button1.TabStop = false;
            Button1.Text = "Save to plugin...";
            Button1.UseVisualStyleBackColor = true;
            Button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Button2.Location = new Point(385, 407);
            Button2.Name = "Button2";
            Button2.Size = new Size(230, 27);
            Button2.TabIndex = 7;
            Button2.TabStop = false;
            Button2.Text = "Exit Program";
            Button2.UseVisualStyleBackColor = true;
            ContextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
            FindToolStripMenuItem,
            FindNextToolStripMenuItem,
            ToolStripSeparator5,
            SelectAllToolStripMenuItem,
            DeselectToolStripMenuItem,
            ToolStripSeparator3,
            CutToolStripMenuItem,
            CopyToolStripMenuItem,
            PasteToolStripMenuItem,
            ToolStripSeparator4,
            UndoToolStripMenuItem,
            RedoToolStripMenuItem,
            ToolStripSeparator2,
            DeleteToolStripMenuItem,
            DeleteAllToolStripMenuItem
            });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new Size(125, 270);
            FindToolStripMenuItem.Name = "FindToolStripMenuItem";
            FindToolStripMenuItem.Size = new Size(124, 22);
            FindToolStripMenuItem.Text = "Find";
            FindNextToolStripMenuItem.Name = "FindNextToolStripMenuItem";
            FindNextToolStripMenuItem.Size = new Size(124, 22);
            FindNextToolStripMenuItem.Text = "Find Next";
            ToolStripSeparator5.Name = "ToolStripSeparator5";
            ToolStripSeparator5.Size = new Size(121, 6);
            SelectAllToolStripMenuItem.Name = "SelectAllToolStripMenuItem";
            SelectAllToolStripMenuItem.Size = new Size(124, 22);
            SelectAllToolStripMenuItem.Text = "Select All";
            DeselectToolStripMenuItem.Name = "DeselectToolStripMenuItem";
            DeselectToolStripMenuItem.Size = new Size(124, 22);
            DeselectToolStripMenuItem.Text = "Deselect";
            ToolStripSeparator3.Name = "ToolStripSeparator3";
            ToolStripSeparator3.Size = new Size(121, 6);
            CutToolStripMenuItem.Name = "CutToolStripMenuItem";
            CutToolStripMenuItem.Size = new Size(124, 22);
            CutToolStripMenuItem.Text = "Cut";
            CopyToolStripMenuItem.Name = "CopyToolStripMenuItem";
            CopyToolStripMenuItem.Size = new Size(124, 22);
            CopyToolStripMenuItem.Text = "Copy";
            PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            PasteToolStripMenuItem.Size = new Size(124, 22);
            PasteToolStripMenuItem.Text = "Paste";
            ToolStripSeparator4.Name = "ToolStripSeparator4";
            ToolStripSeparator4.Size = new Size(121, 6);
            UndoToolStripMenuItem.Name = "UndoToolStripMenuItem";
            UndoToolStripMenuItem.Size = new Size(124, 22);
            UndoToolStripMenuItem.Text = "Undo";
            RedoToolStripMenuItem.Name = "RedoToolStripMenuItem";
            RedoToolStripMenuItem.Size = new Size(124, 22);
            RedoToolStripMenuItem.Text = "Redo";
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new Size(121, 6);
            DeleteToolStripMenuItem.Name = "DeleteToolStripMenuItem";
            DeleteToolStripMenuItem.Size = new Size(124, 22);
            DeleteToolStripMenuItem.Text = "Delete";
            DeleteAllToolStripMenuItem.Name = "DeleteAllToolStripMenuItem";
            DeleteAllToolStripMenuItem.Size = new Size(124, 22);
            DeleteAllToolStripMenuItem.Text = "Delete All";
            TextBox2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            TextBox2.Location = new Point(461, 352);
            TextBox2.Name = "TextBox2";
            TextBox2.Size = new Size(153, 21);
            TextBox2.TabIndex = 8;
            TextBox2.TabStop = false;
            Label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Label3.Location = new Point(381, 355);
            Label3.Name = "Label3";
            Label3.Size = new Size(72, 15);
            Label3.TabIndex = 9;
            Label3.Text = "Search For:";
            Button3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            Button3.Location = new Point(14, 350);
            Button3.Name = "Button3";
            Button3.Size = new Size(230, 27);
            Button3.TabIndex = 10;
            Button3.TabStop = false;
            Button3.Text = "Change Font...";
            Button3.UseVisualStyleBackColor = true;
            CheckBox1.Anchor = AnchorStyles.Bottom;
            CheckBox1.Location = new Point(265, 350);
            CheckBox1.Name = "CheckBox1";
            CheckBox1.Size = new Size(98, 28);
            CheckBox1.TabIndex = 11;
            CheckBox1.TabStop = false;
            CheckBox1.Text = "Word Wrap";
            CheckBox1.UseVisualStyleBackColor = true;
            OpenFileDialog1.DefaultExt = "py";
            OpenFileDialog1.FileName = "OpenFileDialog1";
            OpenFileDialog1.Filter = "Python Files |*.py";
            OpenFileDialog1.ReadOnlyChecked = true;
            OpenFileDialog1.Title = "Please select a plugin file to add description to...";
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(629, 448);
            Controls.Add(CheckBox1);
            Controls.Add(Button3);
            Controls.Add(Button2);
            Controls.Add(TextBox2);
            Controls.Add(Label3);
            Controls.Add(Button1);
            Controls.Add(Label1);
            Controls.Add(RichTextBox1);
            Controls.Add(TextBox1);
            Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Regular, GraphicsUnit.Point, 238);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Form1";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Advanced Ship Description Writer";
            ContextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Editor control; its setter moves the MouseDown and TextChanged handlers from any
        /// previous control onto the new one, so replacing the control never leaves handlers on
        /// both.
        /// </summary>
        internal virtual RichTextBox RichTextBox1
        {
            [DebuggerNonUserCode]
            get
            {
                return _RichTextBox1;
            }
            // Synchronized locks on the form instance for the duration of the setter, so the
            // unhook, assign and hook steps run as one unit.
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_RichTextBox1 != null)
                {
                    _RichTextBox1.MouseDown -= RichTextBox1_MouseDown;
                    _RichTextBox1.TextChanged -= RichTextBox1_TextChanged;
                }

                _RichTextBox1 = value;
                if (_RichTextBox1 != null)
                {
                    _RichTextBox1.MouseDown += RichTextBox1_MouseDown;
                    _RichTextBox1.TextChanged += RichTextBox1_TextChanged;
                }
            }
        }

        /// <summary>
        /// Properties without event handlers just store the control; there is nothing to unhook.
        /// </summary>
        internal virtual Label Label1
        {
            [DebuggerNonUserCode]
            get
            {
                return _Label1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _Label1 = value;
            }
        }

        internal virtual TextBox TextBox1
        {
            [DebuggerNonUserCode]
            get
            {
                return _TextBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _TextBox1 = value;
            }
        }

        /// <summary>
        /// Save button; assigning it hooks Button1_Click, the only path that writes to a plugin
        /// file.
        /// </summary>
        internal virtual Button Button1
        {
            [DebuggerNonUserCode]
            get
            {
                return _Button1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_Button1 != null)
                {
                    _Button1.Click -= Button1_Click;
                }

                _Button1 = value;
                if (_Button1 != null)
                {
                    _Button1.Click += Button1_Click;
                }
            }
        }

        /// <summary>
        /// Exit button; assigning it hooks Button2_Click.
        /// </summary>
        internal virtual Button Button2
        {
            [DebuggerNonUserCode]
            get
            {
                return _Button2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_Button2 != null)
                {
                    _Button2.Click -= Button2_Click;
                }

                _Button2 = value;
                if (_Button2 != null)
                {
                    _Button2.Click += Button2_Click;
                }
            }
        }

        internal virtual ContextMenuStrip ContextMenuStrip1
        {
            [DebuggerNonUserCode]
            get
            {
                return _ContextMenuStrip1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _ContextMenuStrip1 = value;
            }
        }

        internal virtual ToolStripMenuItem SelectAllToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _SelectAllToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_SelectAllToolStripMenuItem != null)
                {
                    _SelectAllToolStripMenuItem.Click -= SelectAllToolStripMenuItem_Click;
                }

                _SelectAllToolStripMenuItem = value;
                if (_SelectAllToolStripMenuItem != null)
                {
                    _SelectAllToolStripMenuItem.Click += SelectAllToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem DeleteToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _DeleteToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_DeleteToolStripMenuItem != null)
                {
                    _DeleteToolStripMenuItem.Click -= DeleteToolStripMenuItem_Click;
                }

                _DeleteToolStripMenuItem = value;
                if (_DeleteToolStripMenuItem != null)
                {
                    _DeleteToolStripMenuItem.Click += DeleteToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem CopyToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _CopyToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_CopyToolStripMenuItem != null)
                {
                    _CopyToolStripMenuItem.Click -= CopyToolStripMenuItem_Click;
                }

                _CopyToolStripMenuItem = value;
                if (_CopyToolStripMenuItem != null)
                {
                    _CopyToolStripMenuItem.Click += CopyToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem PasteToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _PasteToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_PasteToolStripMenuItem != null)
                {
                    _PasteToolStripMenuItem.Click -= PasteToolStripMenuItem_Click;
                }

                _PasteToolStripMenuItem = value;
                if (_PasteToolStripMenuItem != null)
                {
                    _PasteToolStripMenuItem.Click += PasteToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem CutToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _CutToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_CutToolStripMenuItem != null)
                {
                    _CutToolStripMenuItem.Click -= CutToolStripMenuItem_Click;
                }

                _CutToolStripMenuItem = value;
                if (_CutToolStripMenuItem != null)
                {
                    _CutToolStripMenuItem.Click += CutToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem DeselectToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _DeselectToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_DeselectToolStripMenuItem != null)
                {
                    _DeselectToolStripMenuItem.Click -= DeselectToolStripMenuItem_Click;
                }

                _DeselectToolStripMenuItem = value;
                if (_DeselectToolStripMenuItem != null)
                {
                    _DeselectToolStripMenuItem.Click += DeselectToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem DeleteAllToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _DeleteAllToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_DeleteAllToolStripMenuItem != null)
                {
                    _DeleteAllToolStripMenuItem.Click -= DeleteAllToolStripMenuItem_Click;
                }

                _DeleteAllToolStripMenuItem = value;
                if (_DeleteAllToolStripMenuItem != null)
                {
                    _DeleteAllToolStripMenuItem.Click += DeleteAllToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripMenuItem FindToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _FindToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_FindToolStripMenuItem != null)
                {
                    _FindToolStripMenuItem.Click -= FindToolStripMenuItem_Click;
                }

                _FindToolStripMenuItem = value;
                if (_FindToolStripMenuItem != null)
                {
                    _FindToolStripMenuItem.Click += FindToolStripMenuItem_Click;
                }
            }
        }

        /// <summary>
        /// Search box; its TextChanged handler disables Find Next, so a changed term has to be
        /// started again with Find.
        /// </summary>
        internal virtual TextBox TextBox2
        {
            [DebuggerNonUserCode]
            get
            {
                return _TextBox2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_TextBox2 != null)
                {
                    _TextBox2.TextChanged -= TextBox2_TextChanged;
                }

                _TextBox2 = value;
                if (_TextBox2 != null)
                {
                    _TextBox2.TextChanged += TextBox2_TextChanged;
                }
            }
        }

        internal virtual Label Label3
        {
            [DebuggerNonUserCode]
            get
            {
                return _Label3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _Label3 = value;
            }
        }

        /// <summary>
        /// Find Next menu item; its Enabled state is the gate that keeps Find Next from being
        /// clicked before Find has set iCompare.
        /// </summary>
        internal virtual ToolStripMenuItem FindNextToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _FindNextToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_FindNextToolStripMenuItem != null)
                {
                    _FindNextToolStripMenuItem.Click -= FindNextToolStripMenuItem_Click;
                }

                _FindNextToolStripMenuItem = value;
                if (_FindNextToolStripMenuItem != null)
                {
                    _FindNextToolStripMenuItem.Click += FindNextToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator3
        {
            [DebuggerNonUserCode]
            get
            {
                return _ToolStripSeparator3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _ToolStripSeparator3 = value;
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator2
        {
            [DebuggerNonUserCode]
            get
            {
                return _ToolStripSeparator2;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _ToolStripSeparator2 = value;
            }
        }

        internal virtual ToolStripMenuItem UndoToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _UndoToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_UndoToolStripMenuItem != null)
                {
                    _UndoToolStripMenuItem.Click -= UndoToolStripMenuItem_Click;
                }

                _UndoToolStripMenuItem = value;
                if (_UndoToolStripMenuItem != null)
                {
                    _UndoToolStripMenuItem.Click += UndoToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator4
        {
            [DebuggerNonUserCode]
            get
            {
                return _ToolStripSeparator4;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _ToolStripSeparator4 = value;
            }
        }

        internal virtual ToolStripMenuItem RedoToolStripMenuItem
        {
            [DebuggerNonUserCode]
            get
            {
                return _RedoToolStripMenuItem;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_RedoToolStripMenuItem != null)
                {
                    _RedoToolStripMenuItem.Click -= RedoToolStripMenuItem_Click;
                }

                _RedoToolStripMenuItem = value;
                if (_RedoToolStripMenuItem != null)
                {
                    _RedoToolStripMenuItem.Click += RedoToolStripMenuItem_Click;
                }
            }
        }

        internal virtual ToolStripSeparator ToolStripSeparator5
        {
            [DebuggerNonUserCode]
            get
            {
                return _ToolStripSeparator5;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _ToolStripSeparator5 = value;
            }
        }

        internal virtual Button Button3
        {
            [DebuggerNonUserCode]
            get
            {
                return _Button3;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_Button3 != null)
                {
                    _Button3.Click -= Button3_Click;
                }

                _Button3 = value;
                if (_Button3 != null)
                {
                    _Button3.Click += Button3_Click;
                }
            }
        }

        /// <summary>
        /// Word-wrap check box; CheckStateChanged copies its state onto the editor.
        /// </summary>
        internal virtual CheckBox CheckBox1
        {
            [DebuggerNonUserCode]
            get
            {
                return _CheckBox1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                if (_CheckBox1 != null)
                {
                    _CheckBox1.CheckStateChanged -= CheckBox1_CheckStateChanged;
                }

                _CheckBox1 = value;
                if (_CheckBox1 != null)
                {
                    _CheckBox1.CheckStateChanged += CheckBox1_CheckStateChanged;
                }
            }
        }

        internal virtual OpenFileDialog OpenFileDialog1
        {
            [DebuggerNonUserCode]
            get
            {
                return _OpenFileDialog1;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            [DebuggerNonUserCode]
            set
            {
                _OpenFileDialog1 = value;
            }
        }

        /// <summary>
        /// Rewrites the chosen plugin in place. Lines without ".desc" are copied unchanged. Take
        /// the line    s.desc = 'old': the first "=" is at 11, so the prefix becomes "    s.desc
        /// =". It contains a space, so the result is    s.desc = "text". An unindented s.desc= has
        /// no space and gets s.desc="text".
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            // After Form1_Load, TextBox1 always holds at least two quote characters, so this early
            // return only applies before the form has loaded.
            if (TextBox1.Text.Length <= 0)
                return;
            // The dialog opens in the program's own folder each time, whichever folder the user
            // picked last.
            OpenFileDialog1.InitialDirectory = Application.StartupPath;
            bool descriptionUntouched;
            string fileName, line;
            StreamReader sr;
            ArrayList alFile;
            StreamWriter sw;
            int index;
            string entry;
            if (OpenFileDialog1.ShowDialog() != DialogResult.OK)
                return;
            fileName = OpenFileDialog1.FileName;
            alFile = new ArrayList();
            // Only the outcome of the last ".desc" line counts: each successful rewrite clears the
            // flag again, so an earlier failure is not reported if a later line succeeds.
            descriptionUntouched = false;
            // The whole file is read into memory and the reader closed before the same path is
            // reopened for writing, because CreateText truncates the file.
            sr = File.OpenText(fileName);
            while (sr.Peek() != -1)
            {
                line = sr.ReadLine();
                if (line.Contains(".desc"))
                {
                    entry = line;
                    index = entry.IndexOf("=");
                    // An "=" missing (-1) or at position 0 both become -1, which makes Substring
                    // throw below; the catch then keeps the original line and marks the
                    // description as untouched.
                    index = index <= 0 ? -1 : index + 1;
                    try
                    {
                        entry = entry.Substring(0, index);
                        // The check looks for a space anywhere in the prefix, including
                        // indentation, so indented lines always get a space inserted before the
                        // literal.
                        entry = !entry.Contains(" ") ? entry + TextBox1.Text : entry + " " + TextBox1.Text;
                        alFile.Add(entry);
                        descriptionUntouched = false;
                    }
                    catch (Exception)
                    {
                        alFile.Add(line);
                        descriptionUntouched = true;
                    }
                }
                else
                    alFile.Add(line);
            }
            sr.Close();
            // Every line is written back with WriteLine, so all lines end in the environment's
            // newline and the file gains a final line break, whatever endings it had before.
            sw = File.CreateText(fileName);
            foreach (object item in alFile)
            {
                sw.WriteLine(Conversions.ToString(item));
            }
            sw.Close();
            // The message shows the same text whether any ".desc" line was found or none was.
            if (descriptionUntouched)
            {
                Interaction.MsgBox("Plugin was resaved, however the description was untouched due to unknown error...");
            }
            else
            {
                Interaction.MsgBox("Plugin description has been successfully saved.");
            }
        }

        /// <summary>
        /// Closes the window and then ends the application through the Visual Basic runtime.
        /// </summary>
        private void Button2_Click(object sender, EventArgs e)
        {
            Close();
            ProjectData.EndApp();
        }

        /// <summary>
        /// Focuses the editor and shows the menu at the click point on a right-click. Every mouse
        /// press also assigns the strip as the editor's own context menu, so from the first press
        /// on the control has it attached as well.
        /// </summary>
        private void RichTextBox1_MouseDown(object sender, MouseEventArgs e)
        {
            RichTextBox1.Focus();
            if (e.Button == MouseButtons.Right)
                ContextMenuStrip1.Show(RichTextBox1, new Point(e.X, e.Y));
            RichTextBox1.ContextMenuStrip = ContextMenuStrip1;
        }

        /// <summary>
        /// Escapes the editor text for use inside a double-quoted string. Backslashes must be
        /// doubled first, or the backslashes added by the later replacements would be doubled too.
        /// CR and LF each become the two characters \n, so a CR LF pair gives \n\n. For the text
        /// a\b, a new line and "c", the result is "a\\b\n\"c\"".
        /// </summary>
        private void RichTextBox1_TextChanged(object sender, EventArgs e)
        {
            sInput = RichTextBox1.Text;
            sInput = sInput.Replace("\\", "\\\\");
            sInput = sInput.Replace("\r", "\\n");
            sInput = sInput.Replace("\n", "\\n");
            sInput = sInput.Replace("\"", "\\\"");
            TextBox1.Text = "\"" + sInput + "\"";
        }

        /// <summary>
        /// Focus comes first so the editor shows the selection; with the default HideSelection, a
        /// selection in an unfocused control stays hidden.
        /// </summary>
        private void SelectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.SelectAll();
        }

        /// <summary>
        /// Replacing the selection with an empty string deletes it; with nothing selected, the text
        /// is unchanged.
        /// </summary>
        private void DeleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.SelectedText = "";
        }

        private void CopyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.Copy();
        }

        /// <summary>
        /// Pastes only the clipboard's plain-text format, so formatting from other programs is not
        /// brought into the editor.
        /// </summary>
        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.Paste(DataFormats.GetFormat(DataFormats.Text));
        }

        private void CutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.Cut();
        }

        private void DeselectToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.DeselectAll();
        }

        /// <summary>
        /// Selects everything and replaces it with nothing, which empties the editor and, through
        /// TextChanged, sets the literal back to two quote characters.
        /// </summary>
        private void DeleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.SelectAll();
            RichTextBox1.SelectedText = "";
        }

        /// <summary>
        /// Puts the empty literal in place before any edit. Find Next starts disabled because there
        /// is no search yet. Checking the box raises CheckStateChanged, which turns word wrap on.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            TextBox1.Text = "\"\"";
            FindNextToolStripMenuItem.Enabled = false;
            CheckBox1.Checked = true;
        }

        /// <summary>
        /// Searches from the start of the text every time. When the term is found it is selected,
        /// iCompare is set to the offset just past it, and Find Next is enabled. An empty term or
        /// no match changes nothing, including any earlier search state.
        /// </summary>
        private void FindToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TextBox2.Text.Length <= 0)
                return;
            RichTextBox1.Focus();
            int start = RichTextBox1.Find(TextBox2.Text, RichTextBoxFinds.None);
            if (start <= -1)
                return;
            RichTextBox1.Select(start, TextBox2.Text.Length);
            iCompare = start + TextBox2.Text.Length;
            FindNextToolStripMenuItem.Enabled = true;
        }

        /// <summary>
        /// Continues the search from iCompare. Take "abcabc" with term "bc": Find gives 1 and
        /// iCompare 3. Find Next finds 4, so iCompare becomes 6 and, since 3 &lt; 6, the match is
        /// selected. The next call finds nothing (-1), so iCompare becomes 1, which is not greater
        /// than 6. The search then resets and reports the end.
        /// </summary>
        private void FindNextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TextBox2.Text.Length <= 0 || iCompare == -1)
                return;
            RichTextBox1.Focus();
            // Math.Min keeps the start offset within the text, because the editor may have been
            // shortened since iCompare was recorded.
            int start = RichTextBox1.Find(TextBox2.Text, Math.Min(iCompare, RichTextBox1.Text.Length), RichTextBox1.Text.Length, RichTextBoxFinds.None);
            iPrevious = iCompare;
            iCompare = start + TextBox2.Text.Length;
            // A failed search returns -1, so iCompare becomes the term length minus one. That is
            // always below the previous end offset, which is why this comparison detects "no
            // further match".
            if (iPrevious < iCompare)
            {
                RichTextBox1.Select(start, TextBox2.Text.Length);
                return;
            }
            // The reset returns to the state set at load, so the next search has to begin with
            // Find.
            FindNextToolStripMenuItem.Enabled = false;
            RichTextBox1.DeselectAll();
            iPrevious = -1;
            iCompare = -1;
            Interaction.MsgBox("Search function has reached the end of text. Please restart the search.");
        }

        private void UndoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.Undo();
        }

        private void RedoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RichTextBox1.Focus();
            RichTextBox1.Redo();
        }

        /// <summary>
        /// Only disables Find Next; iCompare keeps its old value, but the disabled menu item keeps
        /// it from being used with the new term.
        /// </summary>
        private void TextBox2_TextChanged(object sender, EventArgs e)
        {
            FindNextToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Shows a font dialog that is disposed on exit. Cancelling leaves the editor font
        /// unchanged, and choosing a font applies it to the whole editor, which affects only the
        /// display and never the saved literal.
        /// </summary>
        private void Button3_Click(object sender, EventArgs e)
        {
            using (FontDialog fontDialog = new FontDialog())
            {
                if (fontDialog.ShowDialog() != DialogResult.OK)
                    return;
                RichTextBox1.Font = fontDialog.Font;
            }
        }

        /// <summary>
        /// Mirrors the check box onto the editor's word wrap; it also runs once at load, when
        /// Form1_Load checks the box.
        /// </summary>
        private void CheckBox1_CheckStateChanged(object sender, EventArgs e)
        {
            if (CheckBox1.Checked)
                RichTextBox1.WordWrap = true;
            else
                RichTextBox1.WordWrap = false;
        }
    }
}
