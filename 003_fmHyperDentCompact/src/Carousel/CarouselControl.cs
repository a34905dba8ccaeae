namespace Carousel
{
    public class CarouselControl : System.Windows.Controls.UserControl
    {
    }
}
