using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace RenveLix
{
    /// <summary>Elemento desenhado e clicável da janela (coordenadas de design).</summary>
    public abstract class Widget
    {
        public RectangleF Bounds;
        public bool Visible = true;
        public bool Hover;
        public bool Pressed;
        public Action Click;

        public virtual bool Clickable { get { return Visible && Click != null; } }
        public virtual bool HitTest(PointF p) { return Visible && Bounds.Contains(p); }
        public abstract void Draw(Graphics g, float time);
    }

    /// <summary>Botões de fechar (×) e minimizar (–) da barra de título.</summary>
    public class WindowButton : Widget
    {
        public bool IsClose;

        public override void Draw(Graphics g, float time)
        {
            if (Hover)
                using (var b = new SolidBrush(IsClose ? Color.FromArgb(Pressed ? 150 : 200, Theme.Bad)
                                                      : Color.FromArgb(Pressed ? 30 : 50, Theme.Gold)))
                    g.FillRectangle(b, Bounds);
            float cx = Bounds.X + Bounds.Width / 2, cy = Bounds.Y + Bounds.Height / 2;
            using (var pen = new Pen(Hover ? Color.White : Theme.GoldPale, 1.4f))
            {
                if (IsClose)
                {
                    g.DrawLine(pen, cx - 5, cy - 5, cx + 5, cy + 5);
                    g.DrawLine(pen, cx - 5, cy + 5, cx + 5, cy - 5);
                }
                else g.DrawLine(pen, cx - 5, cy, cx + 5, cy);
            }
        }
    }

    /// <summary>Link de texto em caixa-alta; sublinha no hover.</summary>
    public class LinkWidget : Widget
    {
        private const float Spacing = 1.5f;
        public Color Color = Theme.TextMuted;
        private string _text;
        private float _fontSize;

        public static LinkWidget Make(Graphics g, string text, float x, float y, float height,
            float fontSize, Action click)
        {
            float w = Gfx.MeasureSpaced(g, text, Fonts.Head(fontSize), Spacing);
            return new LinkWidget { _text = text, _fontSize = fontSize, Click = click,
                Bounds = new RectangleF(x, y, w, height) };
        }

        public override void Draw(Graphics g, float time)
        {
            var f = Fonts.Head(_fontSize);
            var c = Hover ? Theme.GoldHi : Color;
            float ty = Bounds.Y + (Bounds.Height - f.Size) / 2 - 1;
            Gfx.TextSpaced(g, _text, f, c, Bounds.X, ty, Spacing);
            if (Hover)
                using (var pen = new Pen(Color.FromArgb(160, c)))
                    g.DrawLine(pen, Bounds.X, ty + f.Size + 3, Bounds.Right, ty + f.Size + 3);
        }
    }

    /// <summary>Card de notícia: data, título e texto cortado com reticências.</summary>
    public class NewsCard : Widget
    {
        public string Date;
        public string Title;
        public string Body;

        public override void Draw(Graphics g, float time)
        {
            using (var path = Gfx.Round(Bounds, 6f))
            using (var b = new SolidBrush(Color.FromArgb(Hover ? 60 : 25, Theme.Gold)))
            using (var pen = new Pen(Color.FromArgb(Hover ? 170 : 70, Theme.GoldDeep)))
            {
                g.FillPath(b, path);
                g.DrawPath(pen, path);
            }
            float x = Bounds.X + 12, w = Bounds.Width - 24;
            Gfx.Text(g, Date ?? "", Fonts.Body(10.5f), Theme.Ember, x - 2, Bounds.Y + 8);
            Gfx.TextIn(g, Title, Fonts.Head(14f), Hover ? Theme.GoldHi : Theme.GoldPale,
                new RectangleF(x, Bounds.Y + 24, w, 20), StringAlignment.Near, StringAlignment.Near, true);
            Gfx.TextIn(g, Body, Fonts.Body(11.5f), Theme.TextMuted,
                new RectangleF(x, Bounds.Y + 46, w, Bounds.Height - 52), StringAlignment.Near,
                StringAlignment.Near, true);
        }
    }

    /// <summary>Botão JOGAR; apagado e sem clique enquanto não está habilitado.</summary>
    public class PlayButton : Widget
    {
        public bool Enabled = true;
        public string Label = "JOGAR";

        public override bool Clickable { get { return base.Clickable && Enabled; } }

        public override void Draw(Graphics g, float time)
        {
            var r = Pressed ? new RectangleF(Bounds.X, Bounds.Y + 2, Bounds.Width, Bounds.Height) : Bounds;
            int a = Enabled ? 255 : 90;
            if (Enabled)
                Gfx.Glow(g, r.X + r.Width / 2, r.Y + r.Height / 2, r.Width * 0.6f, Theme.Ember,
                    (int)((Hover ? 70 : 40) + 20 * Math.Sin(time * 2)));
            using (var path = Gfx.Round(r, 8f))
            {
                using (var lb = new LinearGradientBrush(r, Color.FromArgb(a, Hover ? Theme.EmberHi : Theme.Ember),
                    Color.FromArgb(a, 120, 40, 10), LinearGradientMode.Vertical))
                    g.FillPath(lb, path);
                using (var pen = new Pen(Color.FromArgb(a, Theme.GoldHi), 1.5f))
                    g.DrawPath(pen, path);
            }
            Gfx.TextIn(g, Label, Fonts.Title(24f), Color.FromArgb(a, Theme.GoldPale), r,
                StringAlignment.Center, StringAlignment.Center);
        }
    }

    /// <summary>Seletor de dois segmentos: DIRECTX (0) | OPENGL (1).</summary>
    public class Segmented : Widget
    {
        private static readonly string[] Labels = { "DIRECTX", "OPENGL" };
        public int Selected;
        public int HoverIndex = -1;
        public Action<int> Changed;

        // o clique é tratado pelo OnMouseUp do Form1, não por Click
        public override bool Clickable { get { return true; } }

        public int IndexAt(PointF p)
        {
            if (!Bounds.Contains(p)) return -1;
            return p.X < Bounds.X + Bounds.Width / 2 ? 0 : 1;
        }

        public override void Draw(Graphics g, float time)
        {
            float half = Bounds.Width / 2;
            for (int i = 0; i < 2; i++)
            {
                var r = new RectangleF(Bounds.X + i * half, Bounds.Y, half, Bounds.Height);
                int fill = i == Selected ? 150 : (Hover && i == HoverIndex ? 50 : 0);
                using (var b = new SolidBrush(Color.FromArgb(fill, Theme.GoldDeep)))
                    g.FillRectangle(b, r);
                Gfx.TextIn(g, Labels[i], Fonts.Head(11f), i == Selected ? Theme.GoldHi : Theme.TextMuted, r,
                    StringAlignment.Center, StringAlignment.Center);
            }
            using (var path = Gfx.Round(Bounds, 4f))
            using (var pen = new Pen(Color.FromArgb(160, Theme.GoldDeep)))
                g.DrawPath(pen, path);
        }
    }

    /// <summary>Brasa animada que sobe atrás do logotipo.</summary>
    public struct Ember
    {
        public float X, Y, Vx, Vy, Size, Life, Age;
    }
}
