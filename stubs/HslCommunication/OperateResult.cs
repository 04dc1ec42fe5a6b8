// Stand-in for HslCommunication: result types and the message handle used by the clients.
namespace HslCommunication
{
    public class OperateResult
    {
        public bool IsSuccess { get; set; }
        public string Message { get; set; }
    }

    public class OperateResult<T> : OperateResult
    {
        public T Content { get; set; }
    }

    public struct NetHandle
    {
        private readonly int value;

        private NetHandle(int value)
        {
            this.value = value;
        }

        /// <summary>
        /// Explicit here, unlike HslCommunication, whose NetHandle converts to and from int
        /// implicitly.
        /// </summary>
        public static explicit operator NetHandle(int value)
        {
            return new NetHandle(value);
        }

        public static explicit operator int(NetHandle handle)
        {
            return handle.value;
        }
    }
}
