// Stand-in for Firebase: the game only imports these namespaces, so they are empty.
namespace Firebase.Analytics { }

namespace Firebase.Extensions { }
