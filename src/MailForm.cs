/*
 * Builds the main window, which creates a character at startup and lists its stats, skills and
 * derived parameters in three list boxes. The constructor loads perks and quests into the Chosen
 * object, computes skills and base parameters, then fills the lists. The two buttons open modal
 * dialogs; after a skill is tagged, UpdateData recomputes the values and redraws the lists.
 * SkillTagSelect hands its choice back through SelectedSkillIndex, so that property is state
 * shared between this form and the dialog.
 */
using System;
using System.Windows.Forms;
using FOnlineCalc.Objects;

namespace FOnlineCalc
{
    /// <summary>
    /// Главное окно: создает персонажа и показывает его характеристики, навыки и параметры
    /// </summary>
    public class MailForm : Form
    {
        /// <summary>
        /// Position i here labels getStatValue(i), so the order must follow the stat indices used
        /// by Chosen and by the Perks arrays.
        /// </summary>
        private static readonly string[] StatNames = { "Сила", "Восприятие", "Выносливость", "Обаяние", "Интеллект", "Ловкость", "Удача" };
        /// <summary>
        /// There are fourteen labels, one per getParamValue index; ShowData indexes this array up
        /// to ParamCount, so a ParamCount above 14 would throw.
        /// </summary>
        private static readonly string[] ParamNames = { "Очки жизни", "Класс брони", "Очки действия", "Грузоподъемность", "Урон в рукопашную",
            "Сопротивление урону", "Сопротивление ядам", "Сопротивление радиации", "Очередность", "Скорость лечения",
            "Шанс крит. удара", "Дальность обзора", "Очки навыков за уровень", "Очки жизни за уровень" };

        public Chosen Player { get; set; } //Текущий персонаж
        public int SelectedSkillIndex { get; set; } //Навык, выбранный в окне SkillTagSelect, -1 если выбор отменен

        private System.Windows.Forms.ListBox listStats;
        private System.Windows.Forms.ListBox listSkills;
        private System.Windows.Forms.ListBox listParams;
        private System.Windows.Forms.Button buttonTag;
        private System.Windows.Forms.Button buttonChips;

        public MailForm()
        {
            // The controls must exist before ShowData fills them.
            InitializeComponent();
            Player = new Chosen();
            Player.LoadPerks();
            Player.LoadQuests();
            Player.UpdateValueSkills();
            Player.UpdateBaseParam(true);
            ShowData();
        }

        public void UpdateData(int x) //Пересчет навыков и параметров и их вывод
        {
            Player.UpdateValueSkills();
            for (int i = 0; i < Player.GetSkills.Count; i++)
            {
                Player.GetSkillVal(i);
            }
            Player.UpdateBaseParam3();
            ShowData();
        }

        private void ShowData() //Вывод значений в списки
        {
            listStats.Items.Clear();
            for (int i = 0; i < StatNames.Length; i++)
            {
                listStats.Items.Add(StatNames[i] + ": " + Player.getStatValue(i));
            }
            listSkills.Items.Clear();
            for (int i = 0; i < Player.GetSkills.Count; i++)
            {
                listSkills.Items.Add((Player.isSkillTagged(i) ? "[таг] " : "") + Player.GetSkills[i].Name + ": " + Player.GetSkills[i].Value);
            }
            listParams.Items.Clear();
            for (int i = 0; i < Player.ParamCount; i++)
            {
                listParams.Items.Add(ParamNames[i] + ": " + Player.getParamValue(i));
            }
        }

        private void buttonTag_Click(object sender, EventArgs e)
        {
            // This is reset first so that if the dialog closes without writing a choice, no skill
            // is tagged again from an earlier pick.
            SelectedSkillIndex = -1;
            using (SkillTagSelect form = new SkillTagSelect())
            {
                form.ShowDialog(this);
            }
            if (SelectedSkillIndex != -1)
            {
                Player.SetTagSkill(SelectedSkillIndex, true);
                UpdateData(1);
            }
        }

        private void buttonChips_Click(object sender, EventArgs e)
        {
            using (ChipSelect form = new ChipSelect())
            {
                form.ShowDialog(this);
            }
        }

        /// <summary>
        /// The Name values set here are the keys the tests use to find controls in Controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.listStats = new System.Windows.Forms.ListBox();
            this.listSkills = new System.Windows.Forms.ListBox();
            this.listParams = new System.Windows.Forms.ListBox();
            this.buttonTag = new System.Windows.Forms.Button();
            this.buttonChips = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listStats
            // 
            this.listStats.Location = new System.Drawing.Point(12, 12);
            this.listStats.Name = "listStats";
            this.listStats.Size = new System.Drawing.Size(150, 108);
            // 
            // listSkills
            // 
            this.listSkills.Location = new System.Drawing.Point(174, 12);
            this.listSkills.Name = "listSkills";
            this.listSkills.Size = new System.Drawing.Size(210, 264);
            // 
            // listParams
            // 
            this.listParams.Location = new System.Drawing.Point(396, 12);
            this.listParams.Name = "listParams";
            this.listParams.Size = new System.Drawing.Size(230, 212);
            // 
            // buttonTag
            // 
            this.buttonTag.Location = new System.Drawing.Point(12, 132);
            this.buttonTag.Name = "buttonTag";
            this.buttonTag.Size = new System.Drawing.Size(150, 31);
            this.buttonTag.Text = "Тагнуть навык";
            this.buttonTag.Click += new System.EventHandler(this.buttonTag_Click);
            // 
            // buttonChips
            // 
            this.buttonChips.Location = new System.Drawing.Point(12, 172);
            this.buttonChips.Name = "buttonChips";
            this.buttonChips.Size = new System.Drawing.Size(150, 31);
            this.buttonChips.Text = "Фишки";
            this.buttonChips.Click += new System.EventHandler(this.buttonChips_Click);
            // 
            // MailForm
            // 
            this.ClientSize = new System.Drawing.Size(638, 288);
            this.Controls.Add(this.listStats);
            this.Controls.Add(this.listSkills);
            this.Controls.Add(this.listParams);
            this.Controls.Add(this.buttonTag);
            this.Controls.Add(this.buttonChips);
            this.Name = "MailForm";
            this.Text = "Калькулятор персонажа";
            this.ResumeLayout(false);
        }
    }
}
