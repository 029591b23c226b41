// Namespaces that files import but that hold nothing those files call.
namespace Common.Audio { }
namespace Common.Effects { }
namespace DravoTra { }
namespace Prinodex.Buster { }
namespace Rooftop.Gridmap { }
namespace Rooftop.PopupSystem { }
namespace Rooftop.UI { }
