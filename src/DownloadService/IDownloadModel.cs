using System;

namespace DownloadService
{
    /// <summary>
    /// 下载模式
    /// </summary>
    public enum Downloadmode
    {
        HttpMode,
        XunLiYunMode
    }

    /// <summary>
    /// 下载模型: the source that the player's local relay streams to the engine
    /// </summary>
    public interface IDownloadModel
    {
        Downloadmode Dmode { get; }

        Uri MUri { get; }

        string Url { get; }

        long Length { get; }

        Action<long> OnSpeed { get; }

        int SelectClearList { get; }

        bool Issubtitle { get; }

        bool Initialization();

        object GetResponseStream(long start, long end);

        void Abort();

        void Stop();
    }
}
