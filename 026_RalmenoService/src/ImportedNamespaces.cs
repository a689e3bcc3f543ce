// The namespaces of the product libraries the service's files import without using a class of
// them in the parts built here.
namespace AveNetwork20 { }
namespace AveCrypto98 { }
namespace RalmenoLicense { }
namespace Ralmeno.Service.Base { }
namespace Ralmeno.Service.SPBase { }
namespace Ralmeno.AgentSP2007 { }
namespace Ralmeno.ServiceCommon { }
namespace Ralmeno.Common.MQ { }
namespace Ralmeno.Message.Utility { }
