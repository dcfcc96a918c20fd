/*
 * Lets each communication component report which accessor it is, and decide from a communication
 * status whether it has to act.
 */
using MixingConsole.Data;

namespace MixingConsole.Communicate
{
    #region IComStsAccessorインフェース
    /// <summary>
    ///【概要】
    ///   通信ステータス アクセスメソッド特性インターフェース
    /// 【詳細】
    ///   通信関連の特性ステータスを取得するためのメソッド関数を定義する。
    /// </summary>
    public interface IComStsAccessor
    {
        enComStsAccessor AccessorID
        {
            get;
        }

        bool HaveToDoAction( enComStatus enStatus );
    }
    #endregion // IComStsAccessorインフェース
}
