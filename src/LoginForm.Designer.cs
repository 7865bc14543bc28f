using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using System;
using System.Windows.Forms;
using System.Windows.Forms.Integration;


namespace MedicDotNet
{
    partial class Login
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private Label titleLabel;
        private ElementHost wpfUTextBoxHost;
        private ElementHost wpfConfirmBtnHost;
        private Label errorLabel;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            int formWidth = 320;


            titleLabel = new Label
            {
                AutoSize = true,
                Text = "Medic",
                Font = new System.Drawing.Font("Segoe UI", 18.0f, System.Drawing.FontStyle.Bold),
                ForeColor = System.Drawing.Color.White,
                Location = new System.Drawing.Point((formWidth - 85) / 2, 95),
                Name = "titleLabel",
                Size = new System.Drawing.Size(85, 32),
                TabIndex = 0
            };

            wpfUTextBoxHost = new System.Windows.Forms.Integration.ElementHost
            {
                Location = new System.Drawing.Point((formWidth - 225) / 2, 224),
                Name = "wpfUTextBoxHost",
                Size = new System.Drawing.Size(225, 32),
                TabIndex = 1,
                Child = new UTextBox(this)
                {
                    PlaceholderText = "병원 명칭을 입력해주세요"
                }
            };

            // ElementHost 생성 및 속성 설정

            wpfConfirmBtnHost = new ElementHost
            {
                Location = new System.Drawing.Point((formWidth - 225) / 2, 269),
                Name = "confirmButton",
                Size = new System.Drawing.Size(225, 50),
                TabIndex = 3,
                Text = "Submit",
                Font = new System.Drawing.Font("Segoe UI", 8.0f, System.Drawing.FontStyle.Bold),
                ForeColor = System.Drawing.Color.White,
                Child = new wpfConfirmBtn()
            };

            ((wpfConfirmBtn)wpfConfirmBtnHost.Child).ConfirmButtonClick += confirmButton_Click;



            errorLabel = new Label 
            {
                AutoSize = true,
                ForeColor = System.Drawing.Color.LightCoral,
                Name = "errorLabel",
                TabIndex = 4,
                Text = "※ 정확한 병원 명칭을 입력해 주세요",
                Font=new System.Drawing.Font("Segoe UI", 8.0f),
                Visible = false, // 기본적으로 숨김
                Size = new System.Drawing.Size(202, 15),
                Location = new System.Drawing.Point((formWidth - 202) / 2, 269 + 56)
            };




            // 폼에 컨트롤 추가
            Controls.Add(titleLabel);
            Controls.Add(wpfUTextBoxHost);
            Controls.Add(wpfConfirmBtnHost);
            Controls.Add(errorLabel);
            this.BackColor = System.Drawing.Color.FromArgb(10, 15, 30);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Medic";
            this.Load += new System.EventHandler(this.Login_Load);

            this.KeyDown += Login_KeyDown;

            this.ClientSize = new System.Drawing.Size(formWidth, 500);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
