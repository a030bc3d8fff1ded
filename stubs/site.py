# Stand-in for the maker's web site (not here): answers the two calls the program posts to
# /nedmin/netting/pikacu.php (ReferansKoduGetir, HataBildirimi) and serves the help page /sss.
# Usage: python3 stubs/site.py PORT [REPORTS_FILE]   (127.0.0.1 only; PORT 0 takes a free one; prints the port)
import hashlib, sys, urllib.parse
from http.server import BaseHTTPRequestHandler, HTTPServer

DOSYA = sys.argv[2] if len(sys.argv) > 2 else "bildirimler.txt"


class Site(BaseHTTPRequestHandler):
    def cevap(self, metin, kod=200):
        veri = metin.encode("utf-8")
        self.send_response(kod)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(veri)))
        self.end_headers()
        self.wfile.write(veri)

    def do_GET(self):
        if self.path == "/sss":
            self.cevap("<h1>Kelebek Sistemi - Sıkça Sorulan Sorular</h1><p>Önce öğrenci bilgilerini Excel dosyasından yükleyin, "
                       "sonra ders, öğretmen ve salon ekleyip sınav oluşturun.</p>")
        else:
            self.cevap("Bulunamadı", 404)

    def do_POST(self):
        uzunluk = int(self.headers.get("Content-Length", 0))
        alan = {k: v[0] for k, v in urllib.parse.parse_qs(self.rfile.read(uzunluk).decode("utf-8")).items()}
        ileti = alan.get("iletiadi")
        if self.path != "/nedmin/netting/pikacu.php":
            self.cevap("Bulunamadı", 404)
        elif ileti == "ReferansKoduGetir":
            ad, sifre = alan.get("kullaniciadi", ""), alan.get("sifre", "")
            self.cevap("KS-" + hashlib.sha1(ad.encode("utf-8")).hexdigest()[:8].upper() if ad and sifre else "")
        elif ileti == "HataBildirimi":
            with open(DOSYA, "a", encoding="utf-8") as f:
                f.write(alan.get("mesaj", "") + "\n")
            self.cevap("Bildiriminiz alındı. Teşekkür ederiz.")
        else:
            self.cevap("Bilinmeyen ileti", 400)


sunucu = HTTPServer(("127.0.0.1", int(sys.argv[1])), Site)
print(sunucu.server_port, flush=True)
sunucu.serve_forever()
