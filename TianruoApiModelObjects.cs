using System.Collections.Generic;
using Newtonsoft.Json;

#region 图片天若OCR返回参数
/// <summary>
/// JSON nesting runs data → block → line → word → content, so recognised text is read as
/// Document.Body.block[i].Words[j].Tokens[k].content. Properties without JsonProperty bind by their
/// own names. A key absent from the response leaves its list null.
/// </summary>
public sealed class DocumentModel
{
    /// <summary>
    /// 行
    /// </summary>
    public sealed class Line
    {
        /// <summary>
        /// 字集合
        /// </summary>
        [JsonProperty("line")]
        public List<DocumentModel.Word> Words { get; set; }
    }
    /// <summary>
    /// Block类型识别框
    /// </summary>
    public sealed class Block
    {
        /// <summary>
        /// 行集合
        /// </summary>
        public List<DocumentModel.Line> block { get; set; }
    }
    /// <summary>
    /// 字
    /// </summary>
    public sealed class Word
    {
        /// <summary>
        /// 文字集合
        /// </summary>
        [JsonProperty("word")]
        public List<DocumentModel.Token> Tokens { get; set; }
    }
    /// <summary>
    /// 文字
    /// </summary>
    public sealed class Token
    {
        /// <summary>
        /// 返回的值
        /// </summary>
        public string content { get; set; }
    }
    /// <summary>
    /// 识别内容
    /// </summary>
    public sealed class Document
    {
        /// <summary>
        /// 块
        /// </summary>
        [JsonProperty("data")]
        public DocumentModel.Block Body { get; set; }
    }
}
#endregion

#region 文本天若OCR返回参数
/// <summary>
/// The fields bind by property name. Each Capture pairs one text with its box positions kept as
/// strings. If "success" is missing, it stays 0.
/// </summary>
public sealed class MatchModel
{
    /// <summary>
    /// 识别内容
    /// </summary>
    public sealed class Capture
    {
        /// <summary>
        /// 返回的值
        /// </summary>
        public string content { get; set; }

        /// <summary>
        /// 文本中内含的框集合
        /// </summary>
        public List<string> frame { get; set; }
    }

    /// <summary>
    /// Api返回结果
    /// </summary>
    public sealed class MatchResult
    {
        /// <summary>
        /// 识别内容
        /// </summary>
        public List<MatchModel.Capture> result { get; set; }

        /// <summary>
        /// 总识别框数
        /// </summary>
        public int success { get; set; }
    }
}
#endregion
