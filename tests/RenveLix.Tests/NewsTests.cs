using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace RenveLix.Tests
{
    public class NewsTests
    {
        private static Portal Serve(string feed)
        {
            return new Portal(new Dictionary<string, byte[]> { { "/news.xml", Encoding.UTF8.GetBytes(feed) } });
        }

        [Fact]
        public void CardsShowTheFeedInFileOrder()
        {
            string feed = "<news>" + string.Concat(Enumerable.Range(1, 4).Select(i =>
                "<item><date>0" + i + "/12/2026</date><title>Notícia " + i + "</title><text>Texto " + i +
                "</text><link>http://127.0.0.1/n" + i + "</link></item>")) + "</news>";
            using (Serve(feed))
                LauncherWindow.Run(f =>
                {
                    var cards = f.Get<List<NewsCard>>("_newsCards");
                    Assert.True(f.WaitFor(() => cards[0].Title == "Notícia 1"));
                    Assert.Equal(new[] { "Notícia 1", "Notícia 2", "Notícia 3" }, cards.Select(c => c.Title));
                    Assert.Equal("01/12/2026", cards[0].Date);
                    Assert.Equal("Texto 1", cards[0].Body);
                    Assert.Equal("http://127.0.0.1/n4", f.Get<List<NewsItem>>("_news")[3].Link);
                });
        }

        [Theory]
        [InlineData(null)] // portal fora do ar
        [InlineData("<news></news>")]
        public async Task NoItemsGiveTheDefaults(string feed)
        {
            using (feed == null ? null : Serve(feed))
            {
                var items = await NewsFeed.LoadAsync();
                Assert.Equal(NewsFeed.Defaults()[0].Title, Assert.Single(items).Title);
            }
        }
    }
}
