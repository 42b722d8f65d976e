/*
 * A window that rewrites scene-collection JSON files from a template. When the button is clicked,
 * every "*.json.bak" file in the SceneCollections folder under the roaming AppData path marks a
 * ".json" file to fill. That file is overwritten with the embedded "json" resource, and the
 * placeholder text in it is replaced with what the user typed. Dispose releases the component
 * container created in InitializeComponent.
 */
namespace SLOBS_Scene_Changer__ALTERIX_
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Описывает окружение программы.
    /// </summary>
    public class MainForm : Form
    {
        #region Конструкторы

        /// <summary>
        /// Инициализация компонента.
        /// </summary>
        public MainForm() => this.InitializeComponent();

        #endregion

        #region Методы (private)

        /// <summary>
        /// Вызывается при клике на кнопку подготовки сцен.
        /// </summary>
        /// <param name="sender">Объект.</param>
        /// <param name="e">Аргументы.</param>
        private void buttonPrepare_Click(object sender, EventArgs e)
        {
            // If the folder under this path is missing, Directory.GetFiles throws and nothing is
            // written.
            var appData = Environment.ExpandEnvironmentVariables("%APPDATA%");
            var filesBak = Directory.GetFiles(
                $@"{appData}\slobs-client\SceneCollections",
                "*.json.bak");

            foreach (var fileBak in filesBak)
            {
                // Drops the trailing ".bak": "Main.json.bak" (13 chars) minus 4 gives "Main.json";
                // the .bak file itself is never read or changed.
                var file = fileBak.Substring(0, fileBak.Length - ".bak".Length);

                // Replaces the whole .json with the template bytes, so any earlier content of that
                // file is lost.
                File.WriteAllBytes(
                    file,
                    Properties.Resources.json);

                string data;
                // The reader is closed before the writer below opens the same path, so the file is
                // not held open twice.
                using (var sr = File.OpenText(file))
                {
                    data = sr.ReadToEnd();
                }

                // Replaces every occurrence of the placeholder; an empty text box simply deletes
                // it.
                data = data.Replace(
                    "Место проведения лекции (заменить)",
                    this.textLocation.Text);

                // This StreamWriter overload truncates the file and writes UTF-8 without a byte
                // order mark.
                using (var sw = new StreamWriter(file))
                {
                    sw.Write(data);
                }
            }
        }

        /// <summary>
        /// Высвобождение памяти.
        /// </summary>
        /// <param name="disposing">Выполнять очистку управляемых ресурсов.</param>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases the container, which owns bindingSource1.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Очистка памяти.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Инициализация интерфейса.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SLOBS_Scene_Changer__ALTERIX_.MainForm));
            this.buttonPrepare = new System.Windows.Forms.Button();
            this.textLocation = new System.Windows.Forms.TextBox();
            this.labelMain = new System.Windows.Forms.Label();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.groupHotKeys = new System.Windows.Forms.GroupBox();
            this.labelHotKeys01 = new System.Windows.Forms.Label();
            this.labelHotKeys02 = new System.Windows.Forms.Label();
            this.labelHotKeys03 = new System.Windows.Forms.Label();
            this.labelHotKeys04 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.groupHotKeys.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPrepare
            // 
            this.buttonPrepare.Location = new System.Drawing.Point(11, 58);
            this.buttonPrepare.Name = "buttonPrepare";
            this.buttonPrepare.Size = new System.Drawing.Size(262, 23);
            this.buttonPrepare.TabIndex = 0;
            this.buttonPrepare.Text = "ПОДГОТОВИТЬ СЦЕНУ";
            this.buttonPrepare.UseVisualStyleBackColor = true;
            this.buttonPrepare.Click += new System.EventHandler(this.buttonPrepare_Click);
            // 
            // textLocation
            // 
            this.textLocation.Location = new System.Drawing.Point(12, 32);
            this.textLocation.Name = "textLocation";
            this.textLocation.Size = new System.Drawing.Size(260, 20);
            this.textLocation.TabIndex = 1;
            // 
            // labelMain
            // 
            this.labelMain.Location = new System.Drawing.Point(12, 9);
            this.labelMain.Name = "labelMain";
            this.labelMain.Size = new System.Drawing.Size(260, 20);
            this.labelMain.TabIndex = 2;
            this.labelMain.Text = "ВВЕДИТЕ МЕСТО ПРОВЕДЕНИЯ ТРАНСЛЯЦИИ";
            this.labelMain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupHotKeys
            // 
            this.groupHotKeys.Controls.Add(this.labelHotKeys04);
            this.groupHotKeys.Controls.Add(this.labelHotKeys03);
            this.groupHotKeys.Controls.Add(this.labelHotKeys02);
            this.groupHotKeys.Controls.Add(this.labelHotKeys01);
            this.groupHotKeys.Location = new System.Drawing.Point(12, 88);
            this.groupHotKeys.Name = "groupHotKeys";
            this.groupHotKeys.Size = new System.Drawing.Size(260, 81);
            this.groupHotKeys.TabIndex = 3;
            this.groupHotKeys.TabStop = false;
            this.groupHotKeys.Text = "Горячие клавиши";
            // 
            // labelHotKeys01
            // 
            this.labelHotKeys01.AutoSize = true;
            this.labelHotKeys01.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHotKeys01.Location = new System.Drawing.Point(7, 20);
            this.labelHotKeys01.Name = "labelHotKeys01";
            this.labelHotKeys01.Size = new System.Drawing.Size(244, 13);
            this.labelHotKeys01.TabIndex = 0;
            this.labelHotKeys01.Text = "F9   - отобразить чат (надо настроить ручками)";
            // 
            // labelHotKeys02
            // 
            this.labelHotKeys02.AutoSize = true;
            this.labelHotKeys02.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHotKeys02.Location = new System.Drawing.Point(7, 33);
            this.labelHotKeys02.Name = "labelHotKeys02";
            this.labelHotKeys02.Size = new System.Drawing.Size(163, 13);
            this.labelHotKeys02.TabIndex = 1;
            this.labelHotKeys02.Text = "F10 - показать/скрыть камеру";
            // 
            // labelHotKeys03
            // 
            this.labelHotKeys03.AutoSize = true;
            this.labelHotKeys03.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHotKeys03.Location = new System.Drawing.Point(7, 46);
            this.labelHotKeys03.Name = "labelHotKeys03";
            this.labelHotKeys03.Size = new System.Drawing.Size(155, 13);
            this.labelHotKeys03.TabIndex = 2;
            this.labelHotKeys03.Text = "F11 - показать/скрыть доску";
            // 
            // labelHotKeys04
            // 
            this.labelHotKeys04.AutoSize = true;
            this.labelHotKeys04.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelHotKeys04.Location = new System.Drawing.Point(7, 59);
            this.labelHotKeys04.Name = "labelHotKeys04";
            this.labelHotKeys04.Size = new System.Drawing.Size(156, 13);
            this.labelHotKeys04.TabIndex = 3;
            this.labelHotKeys04.Text = "F12 - показать/скрыть экран";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 181);
            this.Controls.Add(this.groupHotKeys);
            this.Controls.Add(this.labelMain);
            this.Controls.Add(this.textLocation);
            this.Controls.Add(this.buttonPrepare);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "SLOBS Scene Changer (ALTERIX)";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.groupHotKeys.ResumeLayout(false);
            this.groupHotKeys.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Кнопка о подготовке сцен.
        /// </summary>
        private Button buttonPrepare;

        /// <summary>
        /// Поле ввода с локацией подключения.
        /// </summary>
        private TextBox textLocation;

        /// <summary>
        /// Метка о вводе данных.
        /// </summary>
        private Label labelMain;

        /// <summary>
        /// Источник привязки.
        /// </summary>
        private BindingSource bindingSource1;

        /// <summary>
        /// Группа ярлыков для справки по хот-кеям.
        /// </summary>
        private GroupBox groupHotKeys;

        /// <summary>
        /// Метка о хот-кее F12.
        /// </summary>
        private Label labelHotKeys04;

        /// <summary>
        /// Метка о хот-кее F11.
        /// </summary>
        private Label labelHotKeys03;

        /// <summary>
        /// Метка о хот-кее F10.
        /// </summary>
        private Label labelHotKeys02;

        /// <summary>
        /// Метка о хот-кее F9.
        /// </summary>
        private Label labelHotKeys01;

        /// <summary>
        /// Контейнер.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
