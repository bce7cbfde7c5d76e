/*
 * Parses news pages written in wiki-style heading markup into ModelNewsShort records. ManagerNews
 * holds stateless string helpers. ExtractFromString collects every piece between a start and an
 * end marker, and ExtractBetween takes one span from the first start marker to the last end
 * marker. The Get methods apply these helpers to headings of different widths. ManagerListNews
 * drives them: LoadNewsNamesIds pulls news ids from the list page, and LoadNews parses each page
 * text into one table record, adds image and site links built from the ids, and exposes the result
 * as its own ListModelNews. That list is separate from the static ListModelNews on ManagerNews.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Rennobex.Core.BusinessLayer.Models;
using Rennobex.Core.DataAccessLayer;
using Rennobex.Core.LocalizationConst;
using NorreRia.Conversion;
using NorreRia.Transport;

namespace Rennobex.Core.BusinessLayer.Managers
{
    public class ManagerNews
    {

        public ManagerNews() { }

        #region ModelNews
        public static List<ModelNewsShort> ListModelNews { get; private set; }

        /// <summary>
        /// The static constructor makes the shared list empty rather than null before any access.
        /// </summary>
        static ManagerNews()
        {
            ListModelNews = new List<ModelNewsShort>();
        }

        public static void LoadNews()
        {
            Table<ModelNewsShort> tableModelNews = new Table<ModelNewsShort>();
            tableModelNews = new Table<ModelNewsShort>();

            // No records are added to the table before it is converted.
            ListModelNews = ApiHelper.ToListByType<ModelNewsShort>(tableModelNews.Records);
        }

        #endregion ModelNews

        #region Code for list news

        /// <summary>
        /// Получить список строк, между переданными фразами
        /// </summary>
        /// <param name="text">Строка, из которой нужно вытащить строки.</param>
        /// <param name="startString">Фраза, перед интересующими нас строками</param>
        /// <param name="endString">Конечная фраза после строки, которую хотим вытащить</param>
        public static List<string> ExtractFromString(string text, string startString, string endString)
        {
            List<string> matched = new List<string>();
            int indexStart = 0, indexEnd = 0;
            bool exit = false;
            // Each pass finds the first start marker, then the first end marker after it, keeps
            // the text between them and restarts after that end marker, so matches never overlap.
            // Example: "[a]..[b]" with "[" and "]" gives "a"; the rest "..[b]" then gives "b"; no
            // start remains, so the loop ends. Text with no markers returns an empty list, never
            // null.
            while (!exit)
            {
                indexStart = text.IndexOf(startString);
                // The end search begins past the start marker so that identical markers work.
                // Example: "''x''" with "''" for both markers finds the start at 0 and the end at
                // 3, giving "x".
                indexEnd = indexStart == -1 ? -1 : text.IndexOf(endString, indexStart + startString.Length);
                if (indexStart != -1 && indexEnd != -1)
                {
                    matched.Add(text.Substring(indexStart + startString.Length, indexEnd - indexStart - startString.Length));
                    // Dropping everything through the end marker is what advances the loop;
                    // without it the same match would repeat forever.
                    text = text.Substring(indexEnd + endString.Length);
                }
                else
                    exit = true;
            }

            return matched;
        }

        /// <summary>
        /// Получить строку из другой строки между двумя подстроками
        /// </summary>
        public static string ExtractBetween(string text, string start, string end)
        {
            // A missing start means the span is taken from the beginning, and a missing end means
            // it runs to the end. The start uses the first occurrence and the end the last, so
            // inner copies of the end marker stay in the result: "== A == B ==" with "== " and "
            // ==" yields "A == B". The last end must not lie before the end of the first start,
            // because a negative length makes Substring throw.
            int s = text.IndexOf(start);
            s = (s == -1 ? 0 : s + start.Length);
            int e = text.LastIndexOf(end);
            if (e == -1) { e = text.Length; }
            int l = e - s;
            return text.Substring(s, l);
        }

        /// <summary>
        /// Получить заголовок новости
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetTitleText(string html)
        {
            // The title sits between six-equals markers; if either marker is missing, the span
            // falls back to the start or end of the text.
            string title_new = ExtractBetween(html, "====== ", " ======");
            return title_new;
        }

        /// <summary>
        /// Получить подзаголовок, этой реализации нет в сайте.
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public static string GetSubtitleText(string html)
        {
            return string.Empty;
        }

        /// <summary>
        /// Получить дату новости
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetDateText(string html)
        {
            // The date runs from the first double apostrophe through the last one, so any later
            // pair widens the span.
            string date_new = ExtractBetween(html, "''", "''");
            return date_new;
        }

        /// <summary>
        /// Получить краткое вступление
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetShortLead(string html)
        {
            // Returns the second match, not the first, and null when fewer than two exist. Wider
            // headings such as "=== x ===" also contain these markers, so they are counted as
            // well.
            List<string> matched = ExtractFromString(html, "== ", " ==");
            if (matched != null && matched.Count > 1)
            {
                return matched[1];
            }
            return null;
        }

        /// <summary>
        /// Получить длинное вступление
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetLongLead(string html)
        {
            // Uses the same scheme with three-equals markers and returns the second match.
            List<string> matched = ExtractFromString(html, "=== ", " ===");
            if (matched != null && matched.Count > 1)
            {
                return matched[1];
            }
            return null;
        }

        /// <summary>
        /// Получить подзаголовок
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetSubTitle(string html)
        {
            // Uses the same scheme with four-equals markers and returns the second match.
            List<string> matched = ExtractFromString(html, "==== ", " ====");
            if (matched != null && matched.Count > 1)
            {
                return matched[1];
            }
            return null;
        }

        /// <summary>
        /// Получить ссылку на картинку
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetUrl(string html)
        {
            // An empty start marker gives index 0, so the span runs from the beginning to the last
            // underscore: "spring-sale_15" yields "spring-sale". With no underscore, the whole
            // text is returned.
            string url_news = ExtractBetween(html, "", "_");
            return url_news;
        }

        /// <summary>
        /// Получить ссылку на новость с сайта
        /// </summary>
        /// <param name="newsNameId">Строка с названием новости и идентификатора</param>
        public static string GetReference(string newsNameId)
        {
            string url_news = ApiHelper.ReferenceToSite + newsNameId;
            return url_news;
        }

        /// <summary>
        /// Получить список запросов к папке news
        /// </summary>
        /// <param name="html_listOfNews">Страниц с кодом на странице с новостями</param>
        /// <returns></returns>
        public static List<string> GetListOfNewsIds(string html_listOfNews)
        {

            // Each id is the text after the list-item link prefix, up to the first pipe that
            // follows it.
            List<string> list = ExtractFromString(html_listOfNews, "- [[news:rennobex:", "|");

            return list;
        }

        /// <summary>
        /// Получить основной текст новости
        /// </summary>
        /// <param name="html">Строка с кодом страницы</param>
        public static string GetParagraphs(string html)
        {
            List<string> matched = ExtractFromString(html, "==== ", " ====");
            // At least three four-equals headings are needed. The body starts after the first
            // "second heading ====" in the page and ends at the last "==== third heading". Fewer
            // than three headings give an empty string.
            if (matched != null && matched.Count > 0)
            {
                if (matched.Count > 2)
                {
                    string subTitle = matched[1], subTitle2 = matched[2];
                    string paragraph = ExtractBetween(html, subTitle + " ====", "==== " + subTitle2);

                    // Remaining equals signs are stripped. Then the first line, which is what is
                    // left of the heading line, is dropped in both branches.
                    if (paragraph.Contains("="))
                    {
                        string paragraphNoSymbol = paragraph.Replace("=", string.Empty);
                        paragraphNoSymbol = DeleteLines(paragraphNoSymbol, 1);
                        return paragraphNoSymbol;
                    }
                    else
                    {
                        paragraph = DeleteLines(paragraph, 1);
                        return paragraph;
                    }
                }
                else
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Удалим неважные части из ссылок до основного текста
        /// </summary>
        /// <param name="input">Строка с кодом страницы</param>
        /// <param name="lines">Количество строк, которые нужно удалить</param>
        private static string DeleteLines(string input, int lines)
        {
            // Removes the given number of leading lines by cutting after each newline: "a\nb\nc"
            // with 1 gives "b\nc". If the text runs out of newlines first, the result is empty
            // rather than partial, and zero lines returns the input unchanged.
            string text = input;
            for (int i = 0; i < lines; i++)
            {
                int j = text.IndexOf('\n');
                if (j < 0)
                {
                    return string.Empty;
                }
                text = text.Substring(j + 1);
            }
            return text;
        }
        #endregion


    }

    #region Manager List News

    public class ManagerListNews
    {
        /// <summary>
        /// Starting with an empty list means readers see no news, not null, before LoadNews runs.
        /// </summary>
        public ManagerListNews()
        {
            ListModelNews = new List<ModelNewsShort>();
        }

        public List<ModelNewsShort> ListModelNews { get; private set; }

        /// <summary>
        /// На странице с новостями загрузить весь список новостей
        /// </summary>
        /// <param name="html_listOfNews"></param>
        /// <returns></returns>
        public List<string> LoadNewsNamesIds(string html_listOfNews)
        {
            List<string> newsNamesIds = ManagerNews.GetListOfNewsIds(html_listOfNews);

            return newsNamesIds;
        }

        /// <summary>
        /// на основе запросов к папке news получить  выдрать информацию с сервера
        /// </summary>
        public void LoadNews(List<string> newsIds, List<string> newsNamesIds)
        {
            // Each newsIds entry is parsed as page text by the Get helpers. The list is reset
            // first, so a null or empty newsIds leaves it empty.
            ListModelNews = new List<ModelNewsShort>();


            Table<ModelNewsShort> tableModelNews = new Table<ModelNewsShort>();
            tableModelNews = new Table<ModelNewsShort>();
            if (newsIds != null && newsIds.Count > 0)
            {
                for (int i = 0; i < newsIds.Count; i++)
                {

                    string titleNews = ManagerNews.GetTitleText(newsIds[i]);
                    string date = ManagerNews.GetDateText(newsIds[i]);

                    string shortLead = ManagerNews.GetShortLead(newsIds[i]);
                    string longLead = ManagerNews.GetLongLead(newsIds[i]);
                    string subTitle = ManagerNews.GetSubTitle(newsIds[i]);
                    string paragraph = ManagerNews.GetParagraphs(newsIds[i]);

                    #region add column to table
                    // The table starts empty and gains one record per pass, so Records[i] is the
                    // record just added.
                    tableModelNews.AddRecord();
                    tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.Title, titleNews);
                    tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.Date, date);
                    tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.Lead1, shortLead);
                    tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.Lead2, longLead);
                    tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.SubTitle, subTitle);
                    tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.Paragraph1, paragraph);


                    // newsNamesIds is read at the same index i, so whenever it is non-empty it
                    // needs at least as many entries as newsIds. Example: the id "spring-sale_15"
                    // gives UrlOfNews + "spring-sale" + ".jpg".
                    if (newsNamesIds != null && newsNamesIds.Count > 0)
                    {
                        string url = ManagerNews.GetUrl(newsNamesIds[i]);
                        string imageUrl = ApiHelper.UrlOfNews + url + ".jpg";
                        tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.ImageUrl, imageUrl);
                    }

                    if (newsNamesIds != null && newsNamesIds.Count > 0)
                    {
                        // The site link uses the whole id, underscore suffix included.
                        string rererence = ManagerNews.GetReference(newsNamesIds[i]);
                        tableModelNews.Records[i].SetValue((UInt16)NewsShortFieldsType.ReferenceToSite, rererence);

                    }

                    #endregion

                }

                // Only a non-empty table is converted; otherwise ListModelNews stays the empty
                // list set at the start.
                if (tableModelNews.Records.Count > 0)
                {
                    tableModelNews.Records.Reverse();
                    ListModelNews = ApiHelper.ToListByType<ModelNewsShort>(tableModelNews.Records);
                }

            }


        }

    }
    #endregion
}
