// Stand-in for the Xunlei cloud-play download model. The real one plays through Xunlei's cloud service,
// which serves subscribers only; none can be had here, so this model always refuses to initialise.
namespace DownloadService
{
    public class XunLaiYunModel : HttpBaseModel
    {
        public XunLaiYunModel(string Url, Downloadmode Dmode, bool Cloudplay)
            : base(Url)
        {
            this.Dmode = Dmode;
        }

        public override bool Initialization()
        {
            return false;
        }
    }
}
