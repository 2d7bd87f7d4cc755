namespace BRITETO.Printer.FunctionSimple
{
    partial class FormFunctionTest
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private BRITETO.ControlsInfo.Res.ucPrinterListWithConfigure ucPrinterListWithConfigure1;
        private System.Windows.Forms.Button btnQuit;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem choiceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chineseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpDocumentationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Button btnFWUpdate;
        private System.Windows.Forms.TabControl tabPrinter;
        private System.Windows.Forms.TabPage tabPSetting;
        private System.Windows.Forms.TabPage tabPInfo;
        private System.Windows.Forms.Button btnPrintText;
        private System.Windows.Forms.Button btnPrintConfigInfo;
        private System.Windows.Forms.Button btnParameterSetting;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Label lblFirmwareVer;
        private System.Windows.Forms.Label lblDriverVer;
        private System.Windows.Forms.Label lblPrintLength;
        private System.Windows.Forms.Label lblFirmwareVerText;
        private System.Windows.Forms.Label lblDriverVerText;
        private System.Windows.Forms.Label lblPrintLengthText;
        private System.Windows.Forms.Label lblM;
        private System.Windows.Forms.Button btnCLSLearnFlag;
        private System.Windows.Forms.Button btnStartLearn;
        private System.Windows.Forms.Button btnIDSN;
        private System.Windows.Forms.Label lblProduceDate;
        private System.Windows.Forms.Label lblProduceDateText;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFunctionTest));
            btnQuit = new System.Windows.Forms.Button();
            menuStrip1=new System.Windows.Forms.MenuStrip();
            choiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            helpDocumentationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            btnFWUpdate = new System.Windows.Forms.Button();
            tabPrinter = new System.Windows.Forms.TabControl();
            tabPSetting = new System.Windows.Forms.TabPage();
            btnIDSN = new System.Windows.Forms.Button();
            btnStartLearn = new System.Windows.Forms.Button();
            btnCLSLearnFlag = new System.Windows.Forms.Button();
            btnParameterSetting = new System.Windows.Forms.Button();
            btnPrintText = new System.Windows.Forms.Button();
            btnPrintConfigInfo = new System.Windows.Forms.Button();
            tabPInfo = new System.Windows.Forms.TabPage();
            lblProduceDate = new System.Windows.Forms.Label();
            lblProduceDateText = new System.Windows.Forms.Label();
            lblM = new System.Windows.Forms.Label();
            picLogo = new System.Windows.Forms.PictureBox();
            lblFirmwareVer = new System.Windows.Forms.Label();
            lblDriverVer = new System.Windows.Forms.Label();
            lblPrintLength = new System.Windows.Forms.Label();
            lblFirmwareVerText = new System.Windows.Forms.Label();
            lblDriverVerText = new System.Windows.Forms.Label();
            lblPrintLengthText = new System.Windows.Forms.Label();
            ucPrinterListWithConfigure1 = new BRITETO.ControlsInfo.Res.ucPrinterListWithConfigure();

            menuStrip1.SuspendLayout();
            tabPrinter.SuspendLayout();
            tabPSetting.SuspendLayout();
            tabPInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnQuit
            // 
            resources.ApplyResources(btnQuit, "btnQuit");
            btnQuit.Name = "btnQuit";
            btnQuit.UseVisualStyleBackColor = true;
            btnQuit.Click += new System.EventHandler(btnQuit_Click);
            // 
            // menuStrip1
            // 
            resources.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            choiceToolStripMenuItem,
            helpToolStripMenuItem});
            menuStrip1.Name = "menuStrip1";
            // 
            // choiceToolStripMenuItem
            // 
            resources.ApplyResources(choiceToolStripMenuItem, "choiceToolStripMenuItem");
            choiceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            englishToolStripMenuItem,
            chineseToolStripMenuItem});
            choiceToolStripMenuItem.Name = "choiceToolStripMenuItem";
            // 
            // englishToolStripMenuItem
            // 
            resources.ApplyResources(englishToolStripMenuItem, "englishToolStripMenuItem");
            englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            englishToolStripMenuItem.Click += new System.EventHandler(englishToolStripMenuItem_Click);
            // 
            // chineseToolStripMenuItem
            // 
            resources.ApplyResources(chineseToolStripMenuItem, "chineseToolStripMenuItem");
            chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            chineseToolStripMenuItem.Click += new System.EventHandler(chineseToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            resources.ApplyResources(helpToolStripMenuItem, "helpToolStripMenuItem");
            helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            helpDocumentationToolStripMenuItem,
            aboutToolStripMenuItem});
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // helpDocumentationToolStripMenuItem
            // 
            resources.ApplyResources(helpDocumentationToolStripMenuItem, "helpDocumentationToolStripMenuItem");
            helpDocumentationToolStripMenuItem.Name = "helpDocumentationToolStripMenuItem";
            helpDocumentationToolStripMenuItem.Click += new System.EventHandler(helpDocumentationToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            resources.ApplyResources(aboutToolStripMenuItem, "aboutToolStripMenuItem");
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Click += new System.EventHandler(aboutToolStripMenuItem_Click);
            // 
            // btnFWUpdate
            // 
            resources.ApplyResources(btnFWUpdate, "btnFWUpdate");
            btnFWUpdate.Name = "btnFWUpdate";
            btnFWUpdate.UseVisualStyleBackColor = true;
            btnFWUpdate.Click += new System.EventHandler(btnFWUpdate_Click);
            // 
            // tabPrinter
            // 
            resources.ApplyResources(tabPrinter, "tabPrinter");
            tabPrinter.Controls.Add(tabPSetting);
            tabPrinter.Controls.Add(tabPInfo);
            tabPrinter.Name = "tabPrinter";
            tabPrinter.SelectedIndex = 0;
            tabPrinter.SelectedIndexChanged += new System.EventHandler(tabPrinter_SelectedIndexChanged);
            // 
            // tabPSetting
            // 
            resources.ApplyResources(tabPSetting, "tabPSetting");
            tabPSetting.Controls.Add(btnIDSN);
            tabPSetting.Controls.Add(btnStartLearn);
            tabPSetting.Controls.Add(btnCLSLearnFlag);
            tabPSetting.Controls.Add(btnParameterSetting);
            tabPSetting.Controls.Add(btnPrintText);
            tabPSetting.Controls.Add(btnPrintConfigInfo);
            tabPSetting.Controls.Add(btnFWUpdate);
            tabPSetting.Name = "tabPSetting";
            tabPSetting.UseVisualStyleBackColor = true;
            // 
            // btnIDSN
            // 
            resources.ApplyResources(btnIDSN, "btnIDSN");
            btnIDSN.Name = "btnIDSN";
            btnIDSN.UseVisualStyleBackColor = true;
            btnIDSN.Click += new System.EventHandler(Do);
            // 
            // btnStartLearn
            // 
            resources.ApplyResources(btnStartLearn, "btnStartLearn");
            btnStartLearn.Name = "btnStartLearn";
            btnStartLearn.UseVisualStyleBackColor = true;
            btnStartLearn.Click += new System.EventHandler(Do);
            // 
            // btnCLSLearnFlag
            // 
            resources.ApplyResources(btnCLSLearnFlag, "btnCLSLearnFlag");
            btnCLSLearnFlag.Name = "btnCLSLearnFlag";
            btnCLSLearnFlag.UseVisualStyleBackColor = true;
            btnCLSLearnFlag.Click += new System.EventHandler(Do);
            // 
            // btnParameterSetting
            // 
            resources.ApplyResources(btnParameterSetting, "btnParameterSetting");
            btnParameterSetting.Name = "btnParameterSetting";
            btnParameterSetting.UseVisualStyleBackColor = true;
            btnParameterSetting.Click += new System.EventHandler(Do);
            // 
            // btnPrintText
            // 
            resources.ApplyResources(btnPrintText, "btnPrintText");
            btnPrintText.Name = "btnPrintText";
            btnPrintText.UseVisualStyleBackColor = true;
            btnPrintText.Click += new System.EventHandler(Do);
            // 
            // btnPrintConfigInfo
            // 
            resources.ApplyResources(btnPrintConfigInfo, "btnPrintConfigInfo");
            btnPrintConfigInfo.Name = "btnPrintConfigInfo";
            btnPrintConfigInfo.UseVisualStyleBackColor = true;
            btnPrintConfigInfo.Click += new System.EventHandler(Do);
            // 
            // tabPInfo
            // 
            resources.ApplyResources(tabPInfo, "tabPInfo");
            tabPInfo.Controls.Add(lblProduceDate);
            tabPInfo.Controls.Add(lblProduceDateText);
            tabPInfo.Controls.Add(lblM);
            tabPInfo.Controls.Add(picLogo);
            tabPInfo.Controls.Add(lblFirmwareVer);
            tabPInfo.Controls.Add(lblDriverVer);
            tabPInfo.Controls.Add(lblPrintLength);
            tabPInfo.Controls.Add(lblFirmwareVerText);
            tabPInfo.Controls.Add(lblDriverVerText);
            tabPInfo.Controls.Add(lblPrintLengthText);
            tabPInfo.Name = "tabPInfo";
            tabPInfo.UseVisualStyleBackColor = true;
            // 
            // lblProduceDate
            // 
            resources.ApplyResources(lblProduceDate, "lblProduceDate");
            lblProduceDate.Name = "lblProduceDate";
            // 
            // lblProduceDateText
            // 
            resources.ApplyResources(lblProduceDateText, "lblProduceDateText");
            lblProduceDateText.Name = "lblProduceDateText";
            // 
            // lblM
            // 
            resources.ApplyResources(lblM, "lblM");
            lblM.Name = "lblM";
            // 
            // picLogo
            // 
            resources.ApplyResources(picLogo, "picLogo");
            picLogo.Image = global::BRITETO.Printer.FunctionSimple.Properties.Resources.km_logo;
            picLogo.Name = "picLogo";
            picLogo.TabStop = false;
            // 
            // lblFirmwareVer
            // 
            resources.ApplyResources(lblFirmwareVer, "lblFirmwareVer");
            lblFirmwareVer.Name = "lblFirmwareVer";
            // 
            // lblDriverVer
            // 
            resources.ApplyResources(lblDriverVer, "lblDriverVer");
            lblDriverVer.Name = "lblDriverVer";
            // 
            // lblPrintLength
            // 
            resources.ApplyResources(lblPrintLength, "lblPrintLength");
            lblPrintLength.Name = "lblPrintLength";
            // 
            // lblFirmwareVerText
            // 
            resources.ApplyResources(lblFirmwareVerText, "lblFirmwareVerText");
            lblFirmwareVerText.Name = "lblFirmwareVerText";
            // 
            // lblDriverVerText
            // 
            resources.ApplyResources(lblDriverVerText, "lblDriverVerText");
            lblDriverVerText.Name = "lblDriverVerText";
            // 
            // lblPrintLengthText
            // 
            resources.ApplyResources(lblPrintLengthText, "lblPrintLengthText");
            lblPrintLengthText.Name = "lblPrintLengthText";
            // 
            // ucPrinterListWithConfigure1
            // 
            resources.ApplyResources(ucPrinterListWithConfigure1, "ucPrinterListWithConfigure1");
            ucPrinterListWithConfigure1.Name = "ucPrinterListWithConfigure1";
            // 
            // FormFunctionTest
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(tabPrinter);
            this.Controls.Add(ucPrinterListWithConfigure1);
            this.Controls.Add(menuStrip1);
            this.Controls.Add(btnQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = menuStrip1;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFunctionTest";
            this.Load += new System.EventHandler(this.FormFunctionTest_Load);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            tabPrinter.ResumeLayout(false);
            tabPSetting.ResumeLayout(false);
            tabPInfo.ResumeLayout(false);
            tabPInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(picLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
