using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace RenveLix
{
    public class NewsItem
    {
        public string Date;
        public string Title;
        public string Text;
        public string Link;
    }

    /// <summary>Notícias do portal: &lt;news&gt;&lt;item&gt;&lt;date/&gt;&lt;title/&gt;&lt;text/&gt;&lt;link/&gt;&lt;/item&gt;…&lt;/news&gt;.</summary>
    public static class NewsFeed
    {
        /// <summary>O que aparece antes do feed chegar (ou quando ele falha).</summary>
        public static List<NewsItem> Defaults()
        {
            return new List<NewsItem>
            {
                new NewsItem
                {
                    Date = DateTime.Today.ToString("dd/MM/yyyy"),
                    Title = "Bem-vindo ao RenveLix RPG",
                    Text = "Acompanhe eventos, atualizações e novidades do servidor no site oficial.",
                    Link = "https://game-portal.example/?news"
                }
            };
        }

        /// <summary>Baixa o feed; nunca lança: em qualquer falha devolve Defaults().</summary>
        public static async Task<List<NewsItem>> LoadAsync()
        {
            try
            {
                byte[] bytes;
                using (var wc = new WebClient { Proxy = null })
                    bytes = await wc.DownloadDataTaskAsync(LauncherConfig.NewsUrl);
                XDocument doc;
                using (var ms = new MemoryStream(bytes)) doc = XDocument.Load(ms);
                var items = doc.Descendants("item").Select(x => new NewsItem
                {
                    Date = ((string)x.Element("date") ?? "").Trim(),
                    Title = ((string)x.Element("title") ?? "").Trim(),
                    Text = ((string)x.Element("text") ?? "").Trim(),
                    Link = ((string)x.Element("link") ?? "").Trim()
                }).ToList();
                return items.Count > 0 ? items : Defaults();
            }
            catch
            {
                return Defaults();
            }
        }
    }
}
