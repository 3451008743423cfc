/*
 * Checks Translit, which converts Russian Cyrillic to Latin spellings and back and detects Russian
 * letters. It also checks the conversion in the message box and on incoming messages of a contact
 * set to translit.
 */
using System;
using LordaVel;
using Xunit;

namespace LordaVel.Tests
{
    public class TranslitTests
    {
        private readonly Translit t = new Translit();

        [Fact]
        public void RussianGoesToLatinKeepingCaseAndOtherCharacters()
        {
            Assert.Equal("Privet, mir!", t.RU_ENG("Привет, мир!"));
            // 'шч' and 'щ' stay apart as 'shch' and 'sch'.
            Assert.Equal("zhuk shchuka? schuka yula yolka yama 42", t.RU_ENG("жук шчука? щука юла ёлка яма 42"));
            // An upper-case letter with a two-letter spelling becomes a capital plus a small
            // letter, so 'ШУМ' turns into 'ShUM'.
            Assert.Equal("Zhanna ShUM", t.RU_ENG("Жанна ШУМ"));
            Assert.Equal("Zh", t.RU_ENG("Ж"));
        }

        [Fact]
        public void LatinGoesBackTakingTheLongestSpellingFirst()
        {
            Assert.Equal("Привет, мир!", t.ENG_RU("Privet, mir!"));
            // 'sch' is read as 'щ' before the shorter 'sh' or 's' can match, giving 'щука'.
            Assert.Equal("щука шуба сено", t.ENG_RU("schuka shuba seno"));
            // Both 'Zh' and 'ZH' map back to the capital 'Ж'.
            Assert.Equal("Жук ЖУК", t.ENG_RU("Zhuk ZHUK"));
        }

        [Fact]
        public void RussianWordsComeBackUnchanged()
        {
            // The words cover ъ, ь, ё, ц, х, ы and э, whose Latin spellings must not collide when
            // read back.
            foreach (string word in new[] { "Съешь же ещё этих мягких французских булок, да выпей чаю", "Щёголь", "объявление", "хохот", "цыплёнок", "схема", "поэт" })
            {
                Assert.Equal(word, t.ENG_RU(t.RU_ENG(word)));
            }
        }

        [Fact]
        public void IsRULooksForRussianLetters()
        {
            Assert.True(t.isRU("ok, да"));
            // Ё lies outside the main Cyrillic А to я range in Unicode, so it is checked on its
            // own.
            Assert.True(t.isRU("Ё"));
            Assert.False(t.isRU("Privet, mir! 123"));
        }

        [Fact]
        public void TextBoxTranslitChangesTheSelectionOrTheWholeText()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "hi");
            App.WriteSms("79110000003", 0, 1, "Привет");
            frmMain form = App.Start();
            try
            {
                form.txtBox.Text = "Привет, мир!";
                form.Ev.TxtBoxTranslit(null, null);
                Assert.Equal("Privet, mir!", form.txtBox.Text);
                // A second call on the text, now Latin, converts it back.
                form.Ev.TxtBoxTranslit(null, null);
                Assert.Equal("Привет, мир!", form.txtBox.Text);
                // Characters 8 to 10 are 'мир', so only that word is converted and the rest stays
                // Cyrillic.
                form.txtBox.Select(8, 3);
                form.Ev.TxtBoxTranslit(null, null);
                Assert.Equal("Привет, mir!", form.txtBox.Text);
            }
            finally
            {
                App.Close(form);
            }
        }

        [Fact]
        public void ContactWithTranslitInSeesIncomingRussianInLatin()
        {
            App.Reset();
            App.WriteSms("79110000001", 0, 1, "Привет");
            App.WriteSms("79110000003", 0, 1, "hello");
            frmMain form = App.Start();
            try
            {
                CUsrConfigItem cfg = form.UsrCnfg.NewUsrConfig("79110000001");
                cfg._TranslitIn = true;
                cfg.Save();
                form.MsgLists.Clear();
                form.pic_msgList_tmpl_Click(form.FindContactMsgList("79110000001").pa_Cont, null);
                CChatItem chat = form.FindOpenChat("79110000001");
                chat.MsgList.UsrConfig = form.UsrCnfg.GetConfig("79110000001");
                // The chat is rebuilt after the contact's saved config is attached, so the
                // incoming Russian text is shown converted.
                chat.RebuildControls();
                Assert.Equal("Privet", chat.MsgList.Msgs[0].Text);
            }
            finally
            {
                App.Close(form);
            }
        }
    }
}
