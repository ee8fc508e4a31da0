/*
 * Pairs a result of type T with an optional error; the one-argument constructor runs the empty
 * one, then sets Result.
 */
namespace Elicit.Communication.DTO
{
    public class ApiResponseDTO<T>
    {
        public ApiResponseDTO(T result)
            : this()
        {
            Result = result;
        }

        public ApiResponseDTO()
        {
        }

        public T Result { get; set; }
        public ApiErrorDTO Error { get; set; }
    }
}
