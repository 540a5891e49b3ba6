/*
 * A ProgramData request, built with a program name, to delete one Company for a customer code. The
 * class's own JSON names are C and Co.
 */
using Newtonsoft.Json;

namespace Protocol.Data
{
  public class DeleteCustomerCompany : ProgramData
  {
    [JsonIgnore]
    public string CustomerCode { get => C; set { C = value; } }
    [JsonIgnore]
    public Company Company { get => Co; set { Co = value; } }

    public string C { get; set; } = "";
    public Company Co { get; set; } = new Company();

    public DeleteCustomerCompany(string programName) : base(programName) { }
  }
}
