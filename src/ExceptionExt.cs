using System;
using System.Text;

namespace Obravel.Extentions
{
    /// <summary>
    /// Расширения для <see cref="Exception" />
    /// </summary>
    public static class ExceptionExt
    {
        /// <summary>
        /// Преобразовать исключение в строку (вместе с <see cref="Exception.InnerException" />)
        /// </summary>
        /// <param name="ex">Исключение</param>
        /// <returns>Строку исключения (вместе с <see cref="Exception.InnerException" />)</returns>
        public static string ToFullString(this Exception ex)
        {
            if (ex == null)
                return string.Empty;

            var sb = new StringBuilder();
            sb.AppendFormat("Exception of type '{0}': {1}", ex.GetType().Name, ex.Message);
            sb.AppendLine();
            if (!string.IsNullOrEmpty(ex.StackTrace))
                sb.AppendLine(ex.StackTrace);
            // Recurses through the whole chain of inner exceptions, each appended after its outer
            // one's stack trace.
            if (ex.InnerException != null)
                sb.AppendLine(ex.InnerException.ToFullString());
            return sb.ToString();
        }
    }
}
