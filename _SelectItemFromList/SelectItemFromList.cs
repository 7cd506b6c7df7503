/*
 * Shows a window with one stacked button per item string and reports the clicked button through
 * the public ResuSelected field. Each constructor builds the buttons, sizes the form to fit them,
 * centers it on the primary screen and sets the caption. The two overloads that take a selected
 * value also color the matching button green. A click stores that button's Tag in ResuSelected and
 * closes the form, so callers read the field after the form closes. If no button is clicked,
 * ResuSelected keeps 0 from the first constructor or the given selected value from the others.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;


namespace _SelectItemFromList
{
    

    public class SelectItemFromList: Form
    {
        private System.ComponentModel.IContainer components = null;
        

        List<Button> Buttons;
        /// <summary>
        /// Result of the picker: the clicked button's Tag, which is the item's position or, with
        /// the ItemsIndex overload, the matching ItemsIndex entry.
        /// </summary>
        public int ResuSelected;

        public SelectItemFromList(string Caption,string[] Items,int ButtonWidth,int ButtonHeight,float sizeFont)
        {
            Buttons=new List<Button>();
            InitializeComponent();
            
            

            for (int i = 0; i < Items.Length; i++)
            {
                Button btn=new Button();
                btn.Width=ButtonWidth;
                btn.Height=ButtonHeight;
                btn.BackColor=Color.White;
                btn.ForeColor=Color.Navy;
                btn.Font=new Font("Arial",sizeFont,FontStyle.Bold);
                btn.Text=Items[i];
                btn.Tag=i;
                // Buttons stack vertically with a 3-pixel gap; for example, ButtonHeight 40 puts
                // item 2 at top (40+3)*2 = 86.
                int top=(ButtonHeight+3)*i;
                btn.Location=new Point(3,top);
                btn.Click+=new EventHandler(BotClick);
                Buttons.Add(btn);
                Controls.Add(btn);
            }

            // Width adds 3 pixels on each side; height adds 25 plus one button slot per item, so 3
            // items of height 40 give 25+129 = 154.
            Size=new Size(ButtonWidth+3+3,25+(ButtonHeight+3)*Items.Length);
            // Centering uses the final Width and Height, so it must come after the Size
            // assignment.
            Location=new Point( (Screen.PrimaryScreen.Bounds.Width-Width)/2,(Screen.PrimaryScreen.Bounds.Height-Height)/2);
            Text=Caption;
        }

        public SelectItemFromList(string Caption, string[] Items,int selected,int ButtonWidth, int ButtonHeight, float sizeFont)
        {
            Buttons = new List<Button>();
            InitializeComponent();

            // PaintSelected compares Tags against this value, so it has to be set before
            // PaintSelected runs.
            ResuSelected=selected;

            for (int i = 0; i < Items.Length; i++)
            {
                Button btn = new Button();
                btn.Width = ButtonWidth;
                btn.Height = ButtonHeight;
                btn.BackColor = Color.White;
                btn.ForeColor = Color.Navy;
                btn.Font = new Font("Arial", sizeFont, FontStyle.Bold);
                btn.Text = Items[i];
                btn.Tag = i;
                int top = (ButtonHeight + 3) * i;
                btn.Location = new Point(3, top);
                btn.Click += new EventHandler(BotClick);
                Buttons.Add(btn);
                Controls.Add(btn);
            }

            Size = new Size(ButtonWidth + 3 + 3, 25 + (ButtonHeight + 3) * Items.Length);
            // Runs only after all buttons exist, because it walks the Buttons list.
            PaintSelected();
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            Text = Caption;
        }

        /// <summary>
        /// ItemsIndex needs at least as many entries as Items; its values become the Tags, so both
        /// selected and the result are ItemsIndex values, not positions.
        /// </summary>
        public SelectItemFromList(string Caption, string[] Items,int[] ItemsIndex ,int selected,int ButtonWidth, int ButtonHeight, float sizeFont)
        {
            Buttons = new List<Button>();
            InitializeComponent();

            ResuSelected = selected;

            for (int i = 0; i < Items.Length; i++)
            {
                Button btn = new Button();
                btn.Width = ButtonWidth;
                btn.Height = ButtonHeight;
                btn.BackColor = Color.White;
                btn.ForeColor = Color.Navy;
                btn.Font = new Font("Arial", sizeFont, FontStyle.Bold);
                btn.Text = Items[i];
                btn.Tag = ItemsIndex[i];
                int top = (ButtonHeight + 3) * i;
                btn.Location = new Point(3, top);
                btn.Click += new EventHandler(BotClick);
                Buttons.Add(btn);
                Controls.Add(btn);
            }

            Size = new Size(ButtonWidth + 3 + 3, 25 + (ButtonHeight + 3) * Items.Length);
            PaintSelected();
            Location = new Point((Screen.PrimaryScreen.Bounds.Width - Width) / 2, (Screen.PrimaryScreen.Bounds.Height - Height) / 2);
            Text = Caption;
        }


        


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectItemFromList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;           
            this.BackColor = System.Drawing.Color.Navy;
            this.ClientSize = new System.Drawing.Size(484, 161);
            this.ControlBox = false;
            this.MinimizeBox = false;            
            this.Name = "SelectItemFromList";
            this.Text = "SelectItemFromList";
            this.ResumeLayout(false);
        }

        private void PaintSelected()
        {
            for (int i = 0; i < Buttons.Count; i++)
            {
                // Any button whose Tag equals ResuSelected turns green and all others reset to
                // navy; duplicate ItemsIndex values can make several buttons green.
                if ( (int)(Buttons[i].Tag) == ResuSelected)
                {
                    Buttons[i].ForeColor = Color.Green;
                    continue;
                }

                Buttons[i].ForeColor = Color.Navy;
            }
        }

        

        /// <summary>
        /// One shared handler for every button; sender identifies which one was clicked.
        /// </summary>
        void BotClick(object sender,EventArgs e)
        {
            ResuSelected=(int)((Button)sender).Tag;
            Close();
        }
     }


     
}
