/*
 * Tests for the main window and the embedded scene template, which is read as json.json from the
 * working directory. Each test gets a fresh instance with its own random temp folder, and Dispose
 * deletes that folder. The rewrite test points APPDATA into this folder before it creates the
 * form, clicks the prepare button, and then checks which collection files changed. The template
 * test parses the JSON and turns every hotkey binding into a "key action source" line, so the
 * bindings can be compared as plain strings.
 */
namespace SLOBS_Scene_Changer__ALTERIX_.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Web.Script.Serialization;
    using System.Windows.Forms;
    using Xunit;

    /// <summary>
    /// Проверки главного окна и шаблона сцены.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Текст-заглушка шаблона, который заменяет программа.
        /// </summary>
        private const string Placeholder = "Место проведения лекции (заменить)";

        /// <summary>
        /// Временная папка теста.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Высвобождение временной папки.
        /// </summary>
        public void Dispose()
        {
            // Only the rewrite test creates the folder, so other tests reach Dispose with no
            // folder to remove.
            if (Directory.Exists(this.root))
            {
                // The delete is recursive because the folder holds the nested appdata tree and its
                // files.
                Directory.Delete(this.root, true);
            }
        }

        /// <summary>
        /// Программа открывает главное окно (с иконкой из ресурсов).
        /// </summary>
        [Fact]
        public void StartShowsMainWindow()
        {
            using (var form = new MainForm())
            {
                form.Show();

                // Controls[...] looks the control up by its Name among the form's direct children.
                Assert.Equal("ПОДГОТОВИТЬ СЦЕНУ", form.Controls["buttonPrepare"].Text);
                Assert.Equal(4, form.Controls["groupHotKeys"].Controls.Count);
            }
        }

        /// <summary>
        /// Кнопка переписывает по шаблону каждую коллекцию, у которой есть .bak, и только её.
        /// </summary>
        [Fact]
        public void PrepareRewritesEveryBackedUpCollection()
        {
            var location = "Ауд. 301, корпус Б";
            var appData = Path.Combine(this.root, "appdata");
            var folder = $@"{appData}\slobs-client\SceneCollections";
            Directory.CreateDirectory(folder);
            // Only first and second get a .bak file below, so lone is the control case and must
            // stay unchanged.
            foreach (var name in new[] { "first", "second", "lone" })
            {
                File.WriteAllText(Path.Combine(folder, name + ".json"), "{\"old\": \"" + name + "\"}");
            }

            File.WriteAllText(Path.Combine(folder, "first.json.bak"), "backup first");
            File.WriteAllText(Path.Combine(folder, "second.json.bak"), "backup second");
            // APPDATA is changed for the whole process, and it is set before the form is created.
            Environment.SetEnvironmentVariable("APPDATA", appData);

            using (var form = new MainForm())
            {
                form.Show();
                // The location is set before the click, so the rewrite uses it.
                form.Controls["textLocation"].Text = location;
                ((Button)form.Controls["buttonPrepare"]).PerformClick();
            }

            // Replace swaps every occurrence of the placeholder, so the expected text matches a
            // template with the location filled in.
            var expected = File.ReadAllText("json.json").Replace(Placeholder, location);
            // Without this check, a template with no placeholder would equal the expected text,
            // and the test would not prove that any replacement happened.
            Assert.Contains(location, expected);
            Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "first.json")));
            Assert.Equal(expected, File.ReadAllText(Path.Combine(folder, "second.json")));
            Assert.Equal("backup first", File.ReadAllText(Path.Combine(folder, "first.json.bak")));
            Assert.Equal("backup second", File.ReadAllText(Path.Combine(folder, "second.json.bak")));
            Assert.Equal("{\"old\": \"lone\"}", File.ReadAllText(Path.Combine(folder, "lone.json")));
        }

        /// <summary>
        /// Шаблон задаёт одну активную сцену с горячими клавишами, указанными в окне.
        /// </summary>
        [Fact]
        public void TemplateBindsTheWindowsHotkeys()
        {
            dynamic collection = new JavaScriptSerializer().DeserializeObject(File.ReadAllText("json.json"));
            var sources = new Dictionary<string, string>();
            var texts = new List<string>();
            foreach (var source in collection["sources"]["items"])
            {
                // Each source id maps to a "type name" string such as "dshow_input Камера", which
                // makes the bound lines readable.
                sources[source["id"]] = $"{source["type"]} {source["name"]}";
                if (source["type"] == "text_gdiplus")
                {
                    texts.Add(source["settings"]["text"]);
                }
            }

            // Assert.Single fails unless the template has exactly one scene, and it returns that
            // scene.
            var scene = Assert.Single(collection["scenes"]["items"]);
            var bound = new List<string>();
            foreach (var item in scene["sceneItems"]["items"])
            {
                // Scene items without a hotkeys key add no bindings; the empty array keeps the
                // loop the same for every item.
                foreach (var action in item.ContainsKey("hotkeys") ? item["hotkeys"]["items"] : new object[0])
                {
                    foreach (var binding in action["bindings"])
                    {
                        // For example, key F10 on the HIDE action of an item whose source is
                        // "dshow_input Камера" gives "F10 TOGGLE_SOURCE_VISIBILITY_HIDE
                        // dshow_input Камера". A sourceId that is not in sources throws here.
                        bound.Add($"{binding["key"]} {action["actionName"]} {sources[item["sourceId"]]}");
                    }
                }
            }

            Assert.Equal("RootNode", collection["nodeType"]);
            Assert.True(scene["active"]);
            // There must be exactly one text source, and its text must be the placeholder that the
            // program replaces.
            Assert.Equal(Placeholder, Assert.Single(texts));
            // The ordinal sort makes the check independent of template order: F10 sorts before F11
            // and F12, and HIDE sorts before SHOW.
            Assert.Equal(
                new[]
                {
                    "F10 TOGGLE_SOURCE_VISIBILITY_HIDE dshow_input Камера",
                    "F10 TOGGLE_SOURCE_VISIBILITY_SHOW dshow_input Камера",
                    "F11 TOGGLE_SOURCE_VISIBILITY_HIDE dshow_input Доска",
                    "F11 TOGGLE_SOURCE_VISIBILITY_SHOW dshow_input Доска",
                    "F12 TOGGLE_SOURCE_VISIBILITY_HIDE monitor_capture Экран",
                    "F12 TOGGLE_SOURCE_VISIBILITY_SHOW monitor_capture Экран",
                },
                bound.OrderBy(x => x, StringComparer.Ordinal));
        }
    }
}
