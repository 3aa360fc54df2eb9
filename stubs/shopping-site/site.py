#!/usr/bin/env python3
"""Stand-in for the shopping site whose pages the program reads, which no machine here reaches.

A small working replacement on 127.0.0.1 that builds its pages from a catalogue file of
categories and stores (catalogue.json beside it), in the markup that frmMain's parsers read:
  /category/?sc_i=...                 category index (linkCategoryTable)
  /category/<id>/recommend            sub-categories (SIDE CHILD CATEGORY)
  /category/<id>/stores/?b=<offset>   store listing, 50 a page, filters pst, include_desc and
                                      the payment codes
  /<store>/info.html                  store information, CentInfoPage or storeAbout layout
Anything else gives 404.

Usage: python3 site.py <port> [catalogue.json]
"""
import html
import json
import os
import sys
from http.server import HTTPServer, BaseHTTPRequestHandler
from urllib.parse import urlsplit, parse_qs

PAYMENTS = ['wl', 'cd', 'bk', 'db', 'yf', 'sc', 'cb', 'bw', 'do', 'au', 'sb']
PAGE_SIZE = 50


def load(path):
	with open(path, encoding='utf-8') as f:
		data = json.load(f)
	cats = {}	# id -> (category, parent id)

	def walk(cat, parent):
		cats[cat['id']] = (cat, parent)
		for child in cat.get('children', []):
			walk(child, cat['id'])
	for group in data['groups']:
		for cat in group['categories']:
			walk(cat, None)
	stores = {}
	for s in data['stores']:
		# "copies": n makes n numbered stores from one entry (a listing long enough to page)
		for n in range(1, s.get('copies', 0) + 1):
			copy = dict(s, id='%s%02d' % (s['id'], n), name='%s%02d' % (s['name'], n))
			stores[copy['id']] = copy
		if 'copies' not in s:
			stores[s['id']] = s
	return data, cats, stores


def esc(text):
	return html.escape(str(text), quote=True)


class Handler(BaseHTTPRequestHandler):
	data = cats = stores = None

	def base(self):
		return 'http://%s/' % self.headers.get('Host', '127.0.0.1')

	def send_page(self, body, status=200):
		data = ('<html><head><meta charset="utf-8"></head>\n<body>\n%s\n</body></html>\n' % body).encode('utf-8')
		self.send_response(status)
		self.send_header('Content-Type', 'text/html; charset=utf-8')
		self.send_header('Content-Length', str(len(data)))
		self.end_headers()
		self.wfile.write(data)

	def do_GET(self):
		url = urlsplit(self.path)
		parts = [p for p in url.path.split('/') if p]
		query = parse_qs(url.query, keep_blank_values=True)
		if parts == ['category']:
			return self.send_page(self.index())
		if len(parts) == 3 and parts[0] == 'category' and parts[1] in self.cats and parts[2] == 'recommend':
			return self.send_page(self.children(parts[1]))
		if len(parts) == 3 and parts[0] == 'category' and parts[1] in self.cats and parts[2] == 'stores':
			return self.send_page(self.listing(parts[1], query))
		if len(parts) == 2 and parts[0] in self.stores and parts[1] == 'info.html':
			return self.send_page(self.info(self.stores[parts[0]]))
		self.send_page('<h1>404 Not Found</h1>', 404)

	def index(self):
		out = ['<div id="linkCategoryTable">']
		for group in self.data['groups']:
			out.append('<div class="elCategory"><h2>%s</h2><ul>' % esc(group['name']))
			for cat in group['categories']:
				out.append('<li><a href="%scategory/%s/recommend">%s</a></li>' % (self.base(), cat['id'], esc(cat['name'])))
			out.append('</ul></div>')
		out.append('</div><!-- /linkCategoryTable -->')
		return '\n'.join(out)

	def children(self, cid):
		cat = self.cats[cid][0]
		out = ['<h1>%s</h1>' % esc(cat['name']), '<!-- SIDE CHILD CATEGORY -->', '<ul>']
		for child in cat.get('children', []):
			out.append('<li><a href="%scategory/%s/list"><b>%s</b></a></li>' % (self.base(), child['id'], esc(child['name'])))
			for grandchild in child.get('children', []):
				out.append('<li><a href="%scategory/%s/list">%s</a></li>' % (self.base(), grandchild['id'], esc(grandchild['name'])))
		out += ['</ul>', '<!-- /SIDE CHILD CATEGORY -->']
		return '\n'.join(out)

	def path_of(self, cid):
		path = []
		while cid is not None:
			cat, cid = self.cats[cid]
			path.insert(0, cat['name'])
		return path

	def under(self, cid, ancestor):
		while cid is not None:
			if cid == ancestor:
				return True
			cid = self.cats[cid][1] if cid in self.cats else None
		return False

	def listing(self, cid, query):
		pst = query.get('pst', [''])[0]
		desc = 'include_desc' in query
		codes = [c for c in PAYMENTS if c in query]
		found = []
		for s in self.stores.values():
			text = s['name'] + (s.get('intro', '') if desc else '')
			if self.under(s['category'], cid) and pst in text and all(c in s.get('payments', []) for c in codes):
				found.append(s)
		try:
			offset = max(int(query.get('b', ['0'])[0]), 0)
		except ValueError:
			offset = 0
		out = ['<div class="mdSearchCondition"><h2>検索条件</h2>',
			'<dl class="elCategory"><dt>カテゴリ</dt><dd><ul class="elSelected">'
			+ ''.join('<li>%s</li>' % esc(n) for n in self.path_of(cid)) + '</ul></dd></dl></div>',
			'<form action="%scategory/%s/stores/" method="get"><input type="hidden" name="b" value="0">' % (self.base(), cid),
			'<input type="text" name="pst" value="%s">' % esc(pst),
			'<input type="checkbox" name="include_desc" value="1"%s>' % (' checked' if desc else '')]
		for c in PAYMENTS:
			out.append('<input type="checkbox" name="%s" value="1"%s>' % (c, ' checked' if c in codes else ''))
		out += ['</form>', '<p class="elCount">該当件数 <span>{:,}</span>件</p>'.format(len(found)),
			'<div class="mdStoreList"><ul>']
		for s in found[offset:offset + PAGE_SIZE]:
			out.append('<li class="elMain"><a href="%s%s/"><span class="elStoreName">%s</span></a><p>%s</p></li>'
				% (self.base(), s['id'], esc(s['name']), esc(s.get('intro', ''))))
		out.append('</ul></div><!-- /storeList -->')
		return '\n'.join(out)

	def info(self, s):
		get = lambda key: esc(s.get(key, ''))
		if s.get('layout') == 'storeAbout':
			return ('<div class="storeAbout">\n<p>ストア名：%s</p>\n<p>事業者名：%s<br>\n事業責任者：%s<br>\n郵便番号：%s<br>\n住所：%s<br>\n'
				'電話：%s<br>\nファックス番号：%s<br>\nメール：%s<br>\n営業時間：%s</p>\n</div><!-- /storeAbout -->'
				% (get('name'), get('company'), get('manager'), get('zip'), get('address'), get('tel'), get('fax'), get('email'), get('hours')))
		related = '<br>'.join('<a href="%s%s/">%s</a>' % (self.base(), r, esc(self.stores[r]['name'])) for r in s.get('related', []))
		rows = lambda items: '\n'.join('<tr><th>%s</th><td>%s</td></tr>' % item for item in items)
		return ('<div id="CentInfoPage">\n<div class="first-child"><table>\n%s\n</table></div>\n<div class="first-child"><table>\n%s\n</table></div>\n</div>'
			% (rows([('会社名', get('company')), ('ストア名', get('name')), ('ストア紹介', get('intro')), ('郵便番号', get('zip')),
				('住所', get('address')), ('電話番号', get('tel')), ('ファックス番号', get('fax')), ('販売責任者', get('manager')),
				('関連ストア', related)]),
			rows([('お問い合わせ窓口', get('reception')), ('郵便番号', get('zip')), ('住所', get('address')),
				('お問い合わせ電話番号', get('tel')), ('お問い合わせファックス番号', get('fax')),
				('お問い合わせメールアドレス', get('email')), ('ストア営業日/時間', get('hours'))])))

	def log_message(self, *args):
		pass


def main():
	port = int(sys.argv[1])
	path = sys.argv[2] if len(sys.argv) > 2 else os.path.join(os.path.dirname(os.path.abspath(__file__)), 'catalogue.json')
	Handler.data, Handler.cats, Handler.stores = load(path)
	HTTPServer(('127.0.0.1', port), Handler).serve_forever()


if __name__ == '__main__':
	main()
